/*
 * Thin helpers for the Module1 classes over Win32, COM and MFC objects, each reaching into an
 * object at fixed byte offsets. A window's handle sits at offset 32, a string array's element
 * pointer at offset 4 and its count at offset 8. Many helpers forward one API call with a fixed
 * message number and return its result unchanged. A few hold real logic: bounded wide-string
 * formatting, hex and digit parsing, byte swapping, and bym's keyboard focus routing between a tab
 * control and the property pages inside its parent view. The view helpers near the end send a
 * command to an embedded page chosen from the tab control's current selection.
 */
using System;

internal partial class Module1
{
    internal static void bsf(int hr)
    {
        // Any negative HRESULT is a failure and goes to _com_issue_error; zero and positive
        // success codes such as S_FALSE pass through silently.
        if (hr < 0)
            _com_issue_error(hr);
    }

    internal unsafe static _variant_t* bsj(_variant_t* c, _variant_t* varSrc)
    {
        // VariantCopy clears the destination before copying into it, so the destination must first
        // be made a valid empty variant; skipping this would clear whatever bytes happened to be
        // there.
        VariantInit((tagVARIANT*)c);
        int hr = VariantCopy((tagVARIANT*)c, (tagVARIANT*)varSrc);
        // On failure the error is raised through bsf, so the return below is reached only after a
        // successful copy.
        if (hr < 0)
            bsf(hr);
        return c;
    }

    internal unsafe static int bsn(char* pszDest, uint cchDest, uint cchMax)
    {
        int result = 0;
        // The destination size must be between 1 and cchMax inclusive; 0 or anything larger gives
        // E_INVALIDARG (-2147024809), otherwise 0.
        if (cchDest == 0 || cchDest > cchMax)
            result = -2147024809;
        return result;
    }

    internal unsafe static int bso(
      char* pszDest,
      uint cchDest,
      uint* pcchNewDestLength,
      char* pszFormat,
      sbyte* argList)
    {
        // One slot is held back for the terminator, so cchDest must be at least 1 or this unsigned
        // subtraction wraps around; bsn is the check for that.
        uint _max = cchDest - 1U;
        int result = 0;
        int written = _vsnwprintf(pszDest, _max, pszFormat, argList);
        uint newLength;
        // A count from 0 to _max means the text fit; a negative count means _vsnwprintf ran out of
        // room.
        if (written >= 0 && (long)written <= (long)_max)
        {
            // When the text fills every allowed slot exactly, _vsnwprintf writes no terminator, so
            // one is placed in the reserved last slot. Example: cchDest 10 gives _max 9, and 9
            // written chars end with a zero at index 9.
            if (written == (int)_max)
            {
                *(ushort*)((nint)pszDest + _max * 2U) = 0;
                newLength = _max;
            }
            else
                newLength = (uint)written;
        }
        else
        {
            *(ushort*)((nint)pszDest + _max * 2U) = 0;
            // On overflow the output is cut to _max characters and ERROR_INSUFFICIENT_BUFFER as an
            // HRESULT (-2147024774) is returned, while the cut string stays null-terminated.
            newLength = _max;
            result = -2147024774;
        }
        // The new length is reported only when the caller passed a pointer for it.
        if ((IntPtr)pcchNewDestLength != IntPtr.Zero)
            *pcchNewDestLength = newLength;
        return result;
    }

    internal unsafe static void bsp(CRPMStringArray* c)
    {
        // The element count is read through a pointer on each pass, so a change bsq makes to it is
        // seen by the next pass.
        int* count = (int*)((nint)c + 8);
        int swapped;
        // The whole range is walked again until a pass in which every bsq call returns zero. With
        // 0 or 1 elements, last is at most 0, so one empty pass ends the loop.
        do
        {
            swapped = 0;
            // Indexes run from 0 to count-2, so bsq gets each adjacent pair (index, index+1) once
            // per pass.
            int last = *count - 1;
            for (int index = 0; index < last; ++index)
                swapped |= bsq(c, index);
        }
        while (swapped != 0);
    }

    internal unsafe static void bst(CComSettings* c)
    {
        cum((CDialog*)c);
    }

    internal unsafe static void bsu(CComSettings* c, CDataExchange* pDX)
    {
    }

    internal unsafe static AFX_MSGMAP* bsv(CComSettings* c)
    {
        return bsw();
    }

    internal unsafe static int bsz(CComSettings* c, tagMSG* pMsg)
    {
        // A key-down (message 256, WM_KEYDOWN) of F1 (wParam 112) while Shift (key 16) is held is
        // taken as handled here. The window found with GetFocus goes to cui, whose result is not
        // used.
        if (*(int*)((nint)pMsg + 8) == 112 && *(int*)((nint)pMsg + 4) == 256 && GetKeyState(16) < 0)
        {
            cui(GetFocus());
            return 1;
        }
        // F1 without Ctrl (key 17) is also swallowed: PeekMessageW with PM_REMOVE (1) pulls the
        // next queued message of this thread into pMsg and drops it. F1 with Ctrl held falls
        // through to cuh.
        if (*(int*)((nint)pMsg + 8) == 112 && *(int*)((nint)pMsg + 4) == 256 && GetKeyState(17) >= 0)
        {
            PeekMessageW(pMsg, 0, 0U, 0U, 1U);
            return 1;
        }
        return cuh((CDialog*)c, pMsg);
    }

    internal unsafe static void btc(CRPMStringArray* c)
    {
        cuc((CStringArray*)c);
    }

    internal unsafe static bool bte(ATL.al* str1, ATL.al* str2)
    {
        // True when cty returns 0 for str1 against the text that cuo takes from str2; bxq below is
        // the same test with the result inverted.
        bool flag = cty(str1, cuo((ATL.am*)str2)) == 0;
        return flag;
    }

    internal unsafe static int btf(CDialog* c, uint nIDTemplate, CWnd* pParentWnd)
    {
        // Only the low 16 bits of the template ID are passed on; for example 0x10065 becomes 0x65.
        return btf(c, (ushort)nIDTemplate, pParentWnd);
    }

    internal unsafe static void btg(CWnd* c)
    {
        EnableWindow(*(int*)((nint)c + 32), 1);
    }

    internal unsafe static void bth(CWnd* c)
    {
        EnableWindow(*(int*)((nint)c + 32), 0);
    }

    internal unsafe static void bti(CObject* c, CDumpContext* dc)
    {
    }

    internal unsafe static void btj(CObject* c)
    {
    }

    internal unsafe static void btk(CObject* c, CArchive* ar)
    {
    }

    internal unsafe static int btl(CComboBox* c, int nIndex, uint dwItemData)
    {
        // CB_SETITEMDATA (337) attaches the value to item nIndex; the result is CB_ERR on failure.
        return SendMessageW(*(int*)((nint)c + 32), 337U, (uint)nIndex, (int)dwItemData);
    }

    internal unsafe static int btm(CComboBox* c, char* lpszString)
    {
        // CB_ADDSTRING (323) returns the new item's index, which can differ from the last position
        // when the box is sorted.
        return SendMessageW(*(int*)((nint)c + 32), 323U, 0U, lpszString);
    }

    internal unsafe static int btn(CStringArray* c)
    {
        return *(int*)((nint)c + 8);
    }

    internal unsafe static void bto(CComboBox* c)
    {
        // CB_RESETCONTENT (331) removes every item.
        SendMessageW(*(int*)((nint)c + 32), 331U, 0U, 0);
    }

    internal unsafe static int btp(CStringArray* c)
    {
        return *(int*)((nint)c + 8);
    }

    internal unsafe static int btq(CStringArray* c, ATL.al* newElement)
    {
        // The new element goes at the current count, i.e. one past the end, and that index is
        // returned; on an empty array it is 0.
        int index = *(int*)((nint)c + 8);
        cug(c, index, newElement);
        return index;
    }

    internal unsafe static int MessageBox(
      HWND__* hWnd,
      char* lpText,
      char* lpCaption,
      uint uType)
    {
        return MessageBoxW(hWnd, lpText, lpCaption, uType);
    }

    internal unsafe static CWnd* btr()
    {
        return cui(GetFocus());
    }

    internal unsafe static int bts(CComboBox* c)
    {
        // CB_GETCURSEL (327) returns the selected index, or CB_ERR (-1) when nothing is selected.
        return SendMessageW(*(int*)((nint)c + 32), 327U, 0U, 0);
    }

    internal unsafe static uint btt(CComboBox* c, int nIndex)
    {
        // CB_GETITEMDATA (336) returns the value stored by btl for that item.
        return (uint)SendMessageW(*(int*)((nint)c + 32), 336U, (uint)nIndex, 0);
    }

    internal unsafe static int btu(CComboBox* c)
    {
        // CB_GETCOUNT (326) gives the number of items.
        return SendMessageW(*(int*)((nint)c + 32), 326U, 0U, 0);
    }

    internal unsafe static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        return SendMessageW(hWnd, Msg, wParam, lParam);
    }

    internal unsafe static int btv(CComboBox* c, int nSelect)
    {
        // CB_SETCURSEL (334) selects nSelect; passing -1 clears the selection.
        return SendMessageW(*(int*)((nint)c + 32), 334U, (uint)nSelect, 0);
    }

    internal unsafe static uint GetPrivateProfileString(
      char* lpAppName,
      char* lpKeyName,
      char* lpDefault,
      char* lpReturnedString,
      uint nSize,
      char* lpFileName)
    {
        return GetPrivateProfileStringW(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);
    }

    internal unsafe static CWinApp* AfxGetApp()
    {
        // The application object pointer is read from offset 4 of the module state.
        return (CWinApp*)*(int*)((nint)AfxGetModuleState() + 4);
    }

    internal unsafe static void btw(CWnd* c, CDataExchange* pDX)
    {
    }

    internal unsafe static void btx(void* p)
    {
        delete(p);
    }

    internal unsafe static void bty(CStringArray* c, int nIndex, ATL.al* newElement)
    {
        // Valid indexes are 0 through count-1; anything else, including negatives, throws before
        // memory is touched. Each element takes 4 bytes from the data pointer at offset 4.
        if (nIndex >= 0 && nIndex < *(int*)((nint)c + 8))
        {
            ctz(*(int*)((nint)c + 4) + nIndex * 4, newElement);
        }
        else
        {
            AfxThrowInvalidArgException();
        }
    }

    internal unsafe static ATL.al* btz(CStringArray* c, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)c + 8))
            return (ATL.al*)(*(int*)((nint)c + 4) + nIndex * 4);
        // The null return after the throw is never used in practice, because
        // AfxThrowInvalidArgException does not return.
        AfxThrowInvalidArgException();
        return (ATL.al*)null;
    }

    internal unsafe static int bua(CStringArray* c)
    {
        // Returns the highest valid index, so an empty array gives -1.
        return *(int*)((nint)c + 8) - 1;
    }

    internal unsafe static uint FormatMessage(
      uint dwFlags,
      void* lpSource,
      uint dwMessageId,
      uint dwLanguageId,
      char* lpBuffer,
      uint nSize,
      sbyte** Arguments)
    {
        return FormatMessageW(
          dwFlags: dwFlags,
          lpSource: lpSource,
          dwMessageId: dwMessageId,
          dwLanguageId: dwLanguageId,
          lpBuffer: lpBuffer,
          nSize: nSize,
          Arguments: Arguments);
    }

    internal unsafe static CWaitCursor* bue(CWaitCursor* c)
    {
        // The module state's application pointer (offset 4, the same one AfxGetApp reads) is
        // passed to cuz; c itself is returned untouched.
        cuz(*(int*)((nint)AfxGetModuleState() + 4));
        return c;
    }

    internal unsafe static void bui(CFeatDlg* c, CDataExchange* pDX)
    {
    }

    internal unsafe static AFX_MSGMAP* buj(CFeatDlg* c)
    {
        return buk();
    }

    internal unsafe static void bun(CFeatDlg* c)
    {
    }

    internal unsafe static void buo(CDialog* c, uint nIDR)
    {
        *(int*)((nint)c + 128) = (int)nIDR;
    }

    internal unsafe static AFX_MSGMAP* bup(CFeatEdit* c)
    {
        return buq();
    }

    internal unsafe static void DeleteCSIndex(ATL.al* cs, int iIndex)
    {
        // The character count is doubled into a byte count. Example: "ABCD" gives 8 bytes, and
        // iIndex 1 moves the 4 bytes of "CD" down over 'B', zeroes the old last char and leaves
        // "ACD". iIndex must be from 0 to length-1, or the move size is wrong.
        int byteCount = cuq((ATL.am*)cs) << 1;
        char* buffer = cvf((ATL.am*)cs, 1);
        nint target = iIndex * 2 + (nint)buffer;
        memmove((void*)target, (void*)(target + 2), (uint)(byteCount - iIndex * 2 - 2));
        *(ushort*)((nint)buffer + byteCount - 2) = 0;
        // cvd is called with -1 after the buffer edit, one character fewer than before.
        cvd((ATL.am*)cs, -1);
    }

    internal unsafe static void InsertZero(ATL.al* cs, int iIndex)
    {
    }

    internal unsafe static void buy(CFeatEdit* c)
    {
    }

    internal unsafe static void bvd(CWnd* c, uint nChar, uint nRepCnt, uint nFlags)
    {
        cvo(c);
    }

    internal unsafe static int bve(CWnd* c, uint message, uint wParam, int lParam)
    {
        return PostMessageW(*(int*)((nint)c + 32), message, wParam, lParam);
    }

    internal unsafe static void bvf(CEdit* c, int nStartChar, int nEndChar, int bNoScroll)
    {
        // EM_SETSEL (177) selects from nStartChar to nEndChar; EM_SCROLLCARET (183) then scrolls
        // the caret into view unless bNoScroll is nonzero.
        SendMessageW(*(int*)((nint)c + 32), 177U, (uint)nStartChar, nEndChar);
        if (bNoScroll != 0)
            return;
        SendMessageW(*(int*)((nint)c + 32), 183U, 0U, 0);
    }

    internal unsafe static void bvg(CEdit* c, int* nStartChar, int* nEndChar)
    {
        // EM_GETSEL (176) writes the selection start and end through the two pointers.
        SendMessageW(*(int*)((nint)c + 32), 176U, nStartChar, nEndChar);
    }

    internal unsafe static void bvh(CWnd* c, uint nChar, uint nRepCnt, uint nFlags)
    {
        cvo(c);
    }

    internal unsafe static byte asciiToHex(sbyte* fbuff)
    {
        // The first character fills the high nibble (shift 4) and the second the low nibble (shift
        // 0). Exactly two bytes are read, with no check for a terminator.
        int shift = 4;
        byte result = 0;
        uint remaining = 2U;
        do
        {
            sbyte ch = *fbuff;
            byte nibble;
            // Only '0'-'9' and uppercase 'A'-'F' count; lowercase and any other character add 0.
            // Example: "3F" gives 0x3F, and "a1" gives 0x01.
            if (ch >= '0' && ch <= '9')
                nibble = (byte)(ch - '0');
            else if (ch >= 'A' && ch <= 'F')
                nibble = (byte)(ch - 'A' + 10);
            else
                nibble = 0;
            result = (byte)((nibble << shift) | result);
            shift = shift == 0 ? 4 : 0;
            fbuff = (sbyte*)((nint)fbuff + 1);
            --remaining;
        }
        while (remaining > 0U);
        return result;
    }

    internal unsafe static int validateTrack(sbyte* tChar)
    {
        int valid = 1;
        sbyte ch = *tChar;
        if ((int)ch != 0)
        {
            do
            {
                // The unsigned subtraction turns characters below '0' into huge values, so one
                // compare rejects everything outside '0'-'9'.
                if ((uint)(ch - 48) > 9U)
                {
                    valid = 0;
                    break;
                }
                ++tChar;
                ch = *tChar;
            }
            while ((int)ch != 0);
        }
        // Returns 1 when every character before the terminator is a digit; an empty string also
        // returns 1.
        return valid;
    }

    internal static ushort GetReverseWord(ushort wValue)
    {
        // Swaps the two bytes. Example: 0x12AB gives 0xAB12; the sign-extended bits from the low
        // byte 0xAB are dropped by the final ushort cast.
        return (ushort)(((uint)(sbyte)((byte)(wValue >> 8)) & (uint)byte.MaxValue) | (uint)((int)(sbyte)((byte)wValue) << 8));
    }

    internal unsafe static CObject* bvk()
    {
        // A 744-byte block is allocated and built by bvq; if bvq throws, the block is freed and
        // the exception rethrown; a null allocation returns null. bwl, cbd and ccq follow the same
        // pattern with their own sizes.
        CMainFrame* c = (CMainFrame*)@new(744U);
        try
        {
            if (c != null)
                return (CObject*)bvq(c);
            return null;
        }
        catch
        {
            btx(c);
            throw;
        }
    }

    internal unsafe static CRuntimeClass* bvl()
    {
        return cwo();
    }

    internal unsafe static AFX_MSGMAP* bvo(CMainFrame* c)
    {
        return bvp();
    }

    internal unsafe static int bvu(CMainFrame* c, tagCREATESTRUCTW* cs)
    {
        *(int*)((nint)cs + 32) = *(int*)((nint)cs + 32) & -32769;
        return cvz((CFrameWnd*)c, cs);
    }

    internal unsafe static uint bvy(CFrameWnd* c)
    {
        return (uint)(*(int*)((nint)c + 212));
    }

    internal unsafe static uint bvz(CMenu* c, uint nIDEnableItem, uint nEnable)
    {
        // The menu handle sits at offset 4; EnableMenuItem returns the item's previous state, or
        // -1 (0xFFFFFFFF here) when the item does not exist.
        return (uint)EnableMenuItem(*(int*)((nint)c + 4), nIDEnableItem, nEnable);
    }

    internal unsafe static CMenu* bwa(CMenu* c, int nPos)
    {
        return cvt(GetSubMenu(*(int*)((nint)c + 4), nPos));
    }

    internal unsafe static HWND__* bwb(CWnd* c)
    {
        HWND__* ptr;
        // A null wrapper yields a null handle instead of a read through a null pointer; bwi does
        // the same.
        if (c == null)
            ptr = (HWND__*)null;
        else
            ptr = (HWND__*)*(int*)((nint)c + 32);
        return ptr;
    }

    internal unsafe static CToolBarCtrl* bwc(CToolBar* c)
    {
        return (CToolBarCtrl*)c;
    }

    internal unsafe static _IMAGELIST* bwd(CImageList* c)
    {
        _IMAGELIST* ptr;
        if (c == null)
            ptr = (_IMAGELIST*)null;
        else
            ptr = (_IMAGELIST*)*(int*)((nint)c + 4);
        return ptr;
    }

    internal unsafe static CImageList* bwe(CToolBarCtrl* c, CImageList* pImageList)
    {
        _IMAGELIST* imageList;
        if (pImageList == null)
            imageList = (_IMAGELIST*)null;
        else
            imageList = (_IMAGELIST*)*(int*)((nint)pImageList + 4);
        // TB_SETIMAGELIST (1072) installs the raw image list handle, null when pImageList is null;
        // the returned previous list is wrapped by cvw.
        return cvw(SendMessageW(*(int*)((nint)c + 32), 1072U, 0U, imageList));
    }

    internal unsafe static HICON__* bwf(CWinApp* c, uint nIDResource)
    {
        // The ID is cut to 16 bits and used both to find the module holding the group-icon
        // resource (type 14) and to load the icon.
        ushort resourceId = (ushort)nIDResource;
        return LoadIconW(AfxFindResourceHandle(resourceId, 14U), resourceId);
    }

    internal unsafe static int bwg(CImageList* c, HICON__* hIcon)
    {
        // Index -1 tells ImageList_ReplaceIcon to append the icon; the new index, or -1 on
        // failure, is returned.
        return ImageList_ReplaceIcon(*(int*)((nint)c + 4), -1, hIcon);
    }

    internal unsafe static uint bwh(CImageList* c, uint cr)
    {
        return ImageList_SetBkColor(*(int*)((nint)c + 4), cr);
    }

    internal unsafe static HWND__* bwi(CWnd* c)
    {
        HWND__* ptr;
        if (c == null)
            ptr = (HWND__*)null;
        else
            ptr = (HWND__*)*(int*)((nint)c + 32);
        return ptr;
    }

    internal unsafe static uint bwj(CControlBar* c)
    {
        return (uint)(*(int*)((nint)c + 176));
    }

    internal unsafe static void* bwk(uint nSize)
    {
        return @new(nSize);
    }

    internal unsafe static CObject* bwl()
    {
        CMaintenanceDlg* c = (CMaintenanceDlg*)@new(200U);
        try
        {
            if (c != null)
                return (CObject*)bwp(c);
            return null;
        }
        catch
        {
            btx(c);
            throw;
        }
    }

    internal unsafe static CRuntimeClass* bwm()
    {
        return cxp();
    }

    internal unsafe static void bws(CMaintenanceDlg* c, CDataExchange* pDX)
    {
    }

    internal unsafe static AFX_MSGMAP* bwt(CMaintenanceDlg* c)
    {
        return bwu();
    }

    internal unsafe static HICON__* bwz(CMaintenanceDlg* c)
    {
        return (HICON__*)*(int*)((nint)c + 192);
    }

    internal unsafe static void bxh(CMaintenanceDlg* c)
    {
    }

    internal unsafe static int bxj(CMaintenanceDlg* c, tagMSG* pMsg)
    {
        // Every F1 key-down is swallowed here, whatever the modifier keys; other messages go to
        // cwy.
        if (*(int*)((nint)pMsg + 8) == 112 && *(int*)((nint)pMsg + 4) == 256)
            return 1;
        return cwy((CPropertyPage*)c, pMsg);
    }

    internal unsafe static bool bxq(ATL.al* str1, ATL.al* str2)
    {
        bool flag = cty(str1, cuo((ATL.am*)str2)) != 0;
        return flag;
    }

    internal unsafe static CWnd* bxr(CWnd* c)
    {
        return cui(GetParent(*(int*)((nint)c + 32)));
    }

    internal unsafe static int bxs(CTabCtrl* c)
    {
        return SendMessageW(*(int*)((nint)c + 32), 4875U, 0U, 0);
    }

    internal unsafe static int bxt(CDC* c, int x, int y, HICON__* hIcon)
    {
        return DrawIcon(*(int*)((nint)c + 4), x, y, hIcon);
    }

    internal unsafe static int bxu(CRect* c)
    {
        // Height: bottom (offset 12) minus top (offset 4); bxv gives width as right (offset 8)
        // minus left (offset 0). Example: top 10, bottom 50 gives 40.
        return *(int*)((nint)c + 12) - *(int*)((nint)c + 4);
    }

    internal unsafe static int bxv(CRect* c)
    {
        return *(int*)((nint)c + 8) - *(int*)c;
    }

    internal unsafe static void bxw(CWnd* c, tagRECT* lpRect)
    {
        GetClientRect(*(int*)((nint)c + 32), lpRect);
    }

    internal unsafe static CRect* bxx(CRect* c)
    {
        *(int*)c = 0;
        *(int*)((nint)c + 4) = 0;
        *(int*)((nint)c + 8) = 0;
        *(int*)((nint)c + 12) = 0;
        return c;
    }

    internal unsafe static HDC__* bxy(CDC* c)
    {
        HDC__* ptr;
        if (c == null)
            ptr = (HDC__*)null;
        else
            ptr = (HDC__*)*(int*)((nint)c + 4);
        return ptr;
    }

    internal unsafe static int bxz(CWnd* c, uint message, uint wParam, int lParam)
    {
        return SendMessageW(*(int*)((nint)c + 32), message, wParam, lParam);
    }

    internal unsafe static int bya(CWnd* c, uint message, uint wParam, int lParam)
    {
        return SendMessageW(*(int*)((nint)c + 32), message, wParam, lParam);
    }

    internal unsafe static int byb(CWnd* c)
    {
        return IsIconic(*(int*)((nint)c + 32));
    }

    internal unsafe static HICON__* byc(CWnd* c, HICON__* hIcon, int bBigIcon)
    {
        // WM_SETICON (128) sets the big icon when bBigIcon is nonzero, else the small one, and
        // returns the previous icon handle.
        return (HICON__*)SendMessageW(*(int*)((nint)c + 32), 128U, (uint)bBigIcon, hIcon);
    }

    internal unsafe static int byd(
      CMenu* c,
      uint nFlags,
      uint nIDNewItem,
      char* lpszNewItem)
    {
        return AppendMenuW(*(int*)((nint)c + 4), nFlags, nIDNewItem, lpszNewItem);
    }

    internal unsafe static CMenu* bye(CWnd* c, int bRevert)
    {
        return cvt(GetSystemMenu(*(int*)((nint)c + 32), bRevert));
    }

    internal unsafe static void byf(CStringArray* c)
    {
        cxk(c, 0, -1);
    }

    internal unsafe static void byj(CMaintTabCtrl* c, int A_0)
    {
        *(int*)((nint)c + 128) = A_0;
    }

    internal unsafe static AFX_MSGMAP* byk(CMaintTabCtrl* c)
    {
        return byl();
    }

    internal unsafe static int bym(CMaintTabCtrl* c, tagMSG* pMsg)
    {
        // The tab control's parent window is treated as the view that holds the three property
        // pages at fixed offsets.
        CRadioMaintView* cradioMaintView = (CRadioMaintView*)cui(GetParent(*(int*)((nint)c + 32)));
        // Shift+Tab (key 9 with key 16 held) moves focus backward across the boundary between the
        // tab control and the current page.
        if (*(int*)((nint)pMsg + 8) == 9 && *(int*)((nint)pMsg + 4) == 256 && GetKeyState(16) < 0)
        {
            CWnd* focus = cui(GetFocus());
            int tabFocused = focus == (CWnd*)c ? 1 : 0;
            int page = SendMessageW(*(int*)((nint)c + 32), 4875U, 0U, 0);

            CPropertyPage* propertyPage;
            uint controlId;
            // The selected tab (TCM_GETCURSEL, 4875) chooses the page and the control ID that
            // marks where that page is entered: page 0 uses 2002, page 1 uses 2088, page 2 uses
            // 2091. Any other selection, including -1, swallows the key.
            switch (page)
            {
                case 0:
                    propertyPage = (CPropertyPage*)((nint)cradioMaintView + 344);
                    controlId = 2002U;
                    break;
                case 1:
                    propertyPage = (CPropertyPage*)((nint)cradioMaintView + 552);
                    controlId = 2088U;
                    break;
                case 2:
                    propertyPage = (CPropertyPage*)((nint)cradioMaintView + 752);
                    controlId = 2091U;
                    break;
                default:
                    return 1;
            }
            CWnd* next;
            // The control's ID is read with GWL_ID (-12). From the marker control, Shift+Tab goes
            // back to the tab control itself.
            if ((focus != null) && (GetWindowLongW(*(int*)((nint)focus + 32), -12) == (int)controlId))
            {
                next = (CWnd*)c;
            }
            else if (tabFocused != 0)
            {
                // From the tab control, focus goes to the item before the marker control in the
                // page's tab order (bPrevious 1). Example: on page 1 this is the item before
                // control 2088.
                focus = cuk((CWnd*)propertyPage, (int)controlId);
                int focusHandle;
                if (focus == null)
                    focusHandle = 0;
                else
                    focusHandle = *(int*)((nint)focus + 32);
                next = cui(GetNextDlgTabItem(*(int*)((nint)propertyPage + 32), focusHandle, 1));
            }
            else
            {
                int focusHandle;
                if (focus == null)
                    focusHandle = 0;
                else
                    focusHandle = *(int*)((nint)focus + 32);
                next = cui(GetNextDlgTabItem(*(int*)((nint)propertyPage + 32), focusHandle, 1));
            }
            // The chosen window goes to cxs; the key is handled (1) even when no window was found.
            if (next != null)
                cxs(next);
            return 1;
        }
        // Plain Tab: from the tab control focus enters the page at its marker control; from inside
        // the page, it goes to the next item, and arriving back at the marker returns focus to the
        // tab control.
        if (*(int*)((nint)pMsg + 8) == 9 && *(int*)((nint)pMsg + 4) == 256)
        {
            CWnd* focus = cui(GetFocus());
            int tabFocused = focus == (CWnd*)c ? 1 : 0;
            int page = SendMessageW(*(int*)((nint)c + 32), 4875U, 0U, 0);
            CPropertyPage* propertyPage;
            uint controlId;
            switch (page)
            {
                case 0:
                    propertyPage = (CPropertyPage*)((nint)cradioMaintView + 344);
                    controlId = 2002U;
                    break;
                case 1:
                    propertyPage = (CPropertyPage*)((nint)cradioMaintView + 552);
                    controlId = 2088U;
                    break;
                case 2:
                    propertyPage = (CPropertyPage*)((nint)cradioMaintView + 752);
                    controlId = 2091U;
                    break;
                default:
                    return 1;
            }
            CWnd* next;
            if (tabFocused != 0)
            {
                next = cuk((CWnd*)propertyPage, (int)controlId);
            }
            else
            {
                int focusHandle;
                if (focus == null)
                    focusHandle = 0;
                else
                    focusHandle = *(int*)((nint)focus + 32);
                next = cui(GetNextDlgTabItem(*(int*)((nint)propertyPage + 32), focusHandle, 0));
                if (next == cuk((CWnd*)propertyPage, (int)controlId))
                    next = (CWnd*)c;
            }
            if (next != null)
                cxs(next);
            return 1;
        }
        // Keys other than Tab and Shift+Tab go to cxu.
        return cxu((CWnd*)c, pMsg);
    }

    internal unsafe static int byo(CTabCtrl* c, int nItem, tagTCITEMW* pTabCtrlItem)
    {
        // TCM_INSERTITEMW (4924) returns the new tab's index, or -1 on failure.
        return SendMessageW(*(int*)((nint)c + 32), 4924U, (uint)nItem, pTabCtrlItem);
    }

    internal unsafe static CWnd* byp(CWnd* c, CWnd* pWndCtl, int bPrevious)
    {
        int ctlHandle;
        // A null pWndCtl passes handle 0, which GetNextDlgTabItem treats as starting from the
        // dialog's first or last control.
        if (pWndCtl == null)
            ctlHandle = 0;
        else
            ctlHandle = *(int*)((nint)pWndCtl + 32);
        return cui(GetNextDlgTabItem(*(int*)((nint)c + 32), ctlHandle, bPrevious));
    }

    internal unsafe static AFX_MSGMAP* bys(CRadioMaintApp* c)
    {
        return byt();
    }

    internal unsafe static void* byx(CXMLHandler* c, uint A_0)
    {
        crg(c);
        // Bit 0 of A_0 decides whether the 72-byte block is freed after crg runs; without it only
        // crg runs.
        if (((int)A_0 & 1) != 0)
            delete((void*)c, 72U);
        return (void*)c;
    }

    internal unsafe static void bzd(CAboutDlg* c)
    {
        cum((CDialog*)c);
    }

    internal unsafe static void bze(CAboutDlg* c, CDataExchange* pDX)
    {
    }

    internal unsafe static AFX_MSGMAP* bzf(CAboutDlg* c)
    {
        return bzg();
    }

    internal unsafe static void bzl(CRadioMaintApp* c)
    {
        cfp(1);
        cfq(0, 352U);
    }

    internal unsafe static int bzt(CRadioMaintApp* c)
    {
        // COM is uninitialized before cxv runs, and cxv's result becomes the exit code.
        CoUninitialize();
        return cxv((CWinApp*)c);
    }

    internal unsafe static uint bzv(CWinApp* c)
    {
        return 5000U;
    }

    internal unsafe static void* bzw(CWinApp* c)
    {
        return (void*)0;
    }

    internal unsafe static uint bzx(CWinApp* c)
    {
        return 0U;
    }

    internal unsafe static int bzy(CWinApp* c)
    {
        // Offset 172 holds a flag word; this helper and the five after it each return one bit as
        // its raw value, e.g. 32 here when set, not 1.
        return *(int*)((nint)c + 172) & 32;
    }

    internal unsafe static int bzz(CWinApp* c)
    {
        return *(int*)((nint)c + 172) & 16;
    }

    internal unsafe static int caa(CWinApp* c)
    {
        return *(int*)((nint)c + 172) & 8;
    }

    internal unsafe static int cab(CWinApp* c)
    {
        return *(int*)((nint)c + 172) & 4;
    }

    internal unsafe static int cac(CWinApp* c)
    {
        return *(int*)((nint)c + 172) & 2;
    }

    internal unsafe static int cad(CWinApp* c)
    {
        return *(int*)((nint)c + 172) & 1;
    }

    internal unsafe static CWnd* cae(char* lpszClassName, char* lpszWindowName)
    {
        return cui(FindWindowW(lpszClassName, lpszWindowName));
    }

    internal unsafe static void caf(CWnd* c)
    {
        UpdateWindow(*(int*)((nint)c + 32));
    }

    internal unsafe static CRuntimeClass* cag()
    {
        return cxp();
    }

    internal unsafe static void cam(CRadioMaintDlg7200* c, CDataExchange* pDX)
    {
    }

    internal unsafe static AFX_MSGMAP* can(CRadioMaintDlg7200* c)
    {
        return cao();
    }

    internal unsafe static void cav(CRadioMaintDlg7200* c, byte radioType)
    {
        // radioType is widened to short for the constructor; ShowDialog's result is not used. caw
        // does the same with the other dialog type.
        new Jalvelin.MUI.OMAPCalTypeB((short)radioType).ShowDialog();
    }

    internal unsafe static void caw(
      CRadioMaintDlg7200* c,
      byte radioType)
    {
        new Jalvelin.MUI.OMAPCalTypeA((short)radioType).ShowDialog();
    }

    internal unsafe static bool bxq(ATL.fb* str1, sbyte* psz2)
    {
        bool flag = cyf(str1, psz2) != 0;
        return flag;
    }

    internal unsafe static CObject* cbd()
    {
        CRadioMaintDoc* c = (CRadioMaintDoc*)@new(216U);
        try
        {
            if (c != null)
                return (CObject*)cbj(c);
            return null;
        }
        catch
        {
            btx(c);
            throw;
        }
    }

    internal unsafe static CRuntimeClass* cbe()
    {
        return cyl();
    }

    internal unsafe static AFX_MSGMAP* cbh(CRadioMaintDoc* c)
    {
        return cbi();
    }

    internal unsafe static int cbm(CRadioMaintDoc* c)
    {
        // Any nonzero result from cyi becomes exactly 1.
        return cyi((CDocument*)c) == 0 ? 0 : 1;
    }

    internal unsafe static void cbn(CRadioMaintDoc* c, CArchive* ar)
    {
    }

    internal unsafe static void cbo(CDocument* c)
    {
    }

    internal unsafe static void cbp(CDocument* c)
    {
    }

    internal unsafe static void cbq(CDocument* c)
    {
    }

    internal unsafe static void cbr(CDocument* c)
    {
    }

    internal unsafe static void cbs(CDocument* c)
    {
    }

    internal unsafe static void cbt(CDocument* c, int bModified)
    {
        *(int*)((nint)c + 72) = bModified;
    }

    internal unsafe static int cbu(CDocument* c)
    {
        return *(int*)((nint)c + 72);
    }

    internal unsafe static void ccc(CDocument* c)
    {
    }

    internal unsafe static void* ccl(CDocument.CDocumentAdapter* c)
    {
        return (void*)*(int*)((nint)c + 8);
    }

    internal unsafe static int ccp(CArchive* c)
    {
        // Returns 1 when bit 0 of the field at offset 24 is clear, 0 when set. Example: flags 0
        // give 1, flags 3 give 0.
        return ~*(int*)((nint)c + 24) & 1;
    }

    internal unsafe static CObject* ccq()
    {
        CRadioMaintView* c = (CRadioMaintView*)@new(1128U);
        try
        {
            if (c != null)
                return (CObject*)ccw(c);
            return null;
        }
        catch
        {
            btx(c);
            throw;
        }
    }

    internal unsafe static CRuntimeClass* ccr()
    {
        return czd();
    }

    internal unsafe static AFX_MSGMAP* ccu(CRadioMaintView* c)
    {
        return ccv();
    }

    internal unsafe static void ccz(CRadioMaintView* c, CDataExchange* pDX)
    {
        // Binds control 1000 to the member at offset 208, the tab control that bym runs on and
        // whose handle at 208+32 = 240 the view helpers below query.
        DDX_Control(pDX, 1000, (CWnd*)((nint)c + 208));
    }

    internal unsafe static int cda(CRadioMaintView* c, tagCREATESTRUCTW* cs)
    {
        return cyz((CView*)c, cs);
    }

    internal unsafe static int cdb(CRadioMaintView* c, CPrintInfo* pInfo)
    {
        return cyy((CView*)c, pInfo);
    }

    internal unsafe static void cde(CRadioMaintView* c, CStringArray* A_0)
    {
        cmy((CUnityMaint*)((nint)c + 752), A_0);
    }

    internal unsafe static void cdf(CRadioMaintView* c, CDC* pDC, CPrintInfo* pInfo)
    {
        cxk((CStringArray*)((nint)c + 1108), 0, -1);
        cza((CGdiObject*)((nint)c + 1080));
    }

    internal unsafe static void cdg(
      CRadioMaintView* c,
      CDC* pDC,
      CPrintInfo* pInfo)
    {
        // The value at offset 20 of the print info goes to cdh first and then cdi, in that order.
        cdh(c, pDC, (uint)(*(int*)((nint)pInfo + 20)));
        cdi(c, pDC, (uint)(*(int*)((nint)pInfo + 20)));
    }

    internal unsafe static void cdm(CRadioMaintView* c)
    {
        cbc((CRadioMaintDlg7200*)((nint)c + 552));
    }

    internal unsafe static void cdn(CRadioMaintView* c)
    {
        cba((CRadioMaintDlg7200*)((nint)c + 552));
    }

    internal unsafe static void cdp(CRadioMaintView* c)
    {
        // TCM_GETCURSEL (4875) on the tab control's handle at offset 240: tab 1 routes to the
        // object at offset 752, any other tab to the one at offset 344. The byte at offset 944 is
        // set to 1 before cmp runs.
        if (SendMessageW(*(int*)((nint)c + 240), 4875U, 0U, 0) == 1)
        {
            *(sbyte*)((nint)c + 944) = (sbyte)1;
            cmp((CUnityMaint*)((nint)c + 752));
        }
        else
            bxm((CMaintenanceDlg*)((nint)c + 344));
    }

    internal unsafe static void cdq(CRadioMaintView* c)
    {
        cbb((CRadioMaintDlg7200*)((nint)c + 552));
    }

    internal unsafe static void cdr(CRadioMaintView* c)
    {
        caz((CRadioMaintDlg7200*)((nint)c + 552));
    }

    internal unsafe static void cdt(CRadioMaintView* c)
    {
        if (SendMessageW(*(int*)((nint)c + 240), 4875U, 0U, 0) == 1)
            cmq((CUnityMaint*)((nint)c + 752));
        else
            bxk((CMaintenanceDlg*)((nint)c + 344));
    }

    internal unsafe static void cdu(CRadioMaintView* c)
    {
        if (SendMessageW(*(int*)((nint)c + 240), 4875U, 0U, 0) == 1)
            cmo((CUnityMaint*)((nint)c + 752));
        else
            bxb((CMaintenanceDlg*)((nint)c + 344));
    }

    internal unsafe static void cdv(CRadioMaintView* c)
    {
        // Toggles the mode at offset 544: 0 and 2 become 1, 1 becomes 0, and any other value stays
        // as it is.
        switch (*(int*)((nint)c + 544))
        {
            case 0:
            case 2:
                *(int*)((nint)c + 544) = 1;
                break;
            case 1:
                *(int*)((nint)c + 544) = 0;
                break;
        }
        // The new mode is passed to the tab control first and then to the object at offset 344, so
        // both hold the same value.
        byj((CMaintTabCtrl*)((nint)c + 208), *(int*)((nint)c + 544));
        bxp((CMaintenanceDlg*)((nint)c + 344), *(int*)((nint)c + 544));
    }

    internal unsafe static void cee(CRadioMaintView* c, CCmdUI* pCmdUI)
    {
    }

    internal unsafe static void cef(CRadioMaintView* c, CCmdUI* pCmdUI)
    {
    }

    internal unsafe static void ceg(CRadioMaintView* c, CCmdUI* pCmdUI)
    {
    }

    internal unsafe static void ceh(CRadioMaintView* c, CCmdUI* pCmdUI)
    {
    }
}
