/*
 * Edits an XmlDocument configuration in place and, alongside, provides low-level helpers that read
 * and write fixed byte offsets of native list, string-conversion and override structures. The XML
 * methods come in pairs: the Has methods report whether the progButtons, accessoryConfig and
 * manDownConfig attributes exist, and the Set methods create any missing element or attribute and
 * then overwrite the values with fixed defaults. The Add methods insert one attribute only when it
 * is absent and report whether they did. InsertScreenConfig loads a snippet file from the
 * assembly's folder into a new screenConfig element, and SetCctTimer rewrites one existing
 * attribute without ever creating it. The unsafe helpers treat offset 0 as a stored 32-bit
 * pointer; list nodes are 36-byte blocks, and conversion buffers start on an inline 128-element
 * buffer at offset 4 and move to the heap only when larger.
 */
using System;
using static Rpm2_UnityTranslatorWrapper.Win32;

namespace Rpm2_UnityTranslatorWrapper
{
    internal partial class Module1
    {
        /// <summary>
        /// Forces the three-position switch attributes on the first progButtons under
        /// platformConfig to fixed values, creating any that are missing, and does nothing when
        /// progButtons is absent. Existing values are overwritten, not merged: all three Func
        /// attributes become CHAN_BANK and the Index attributes become 1, 2 and 3 for positions A,
        /// B and C.
        /// </summary>
        internal static void SetThreePositionSwitchDefaults(System.Xml.XmlDocument doc)
        {
            System.Xml.XmlNode progButtons = doc.SelectSingleNode("descendant::platformConfig/progButtons");
            if (progButtons != null)
            {
                System.Xml.XmlAttribute posAFunc = progButtons.Attributes["_3PosAFunc"];
                System.Xml.XmlAttribute posBFunc = progButtons.Attributes["_3PosBFunc"];
                System.Xml.XmlAttribute posCFunc = progButtons.Attributes["_3PosCFunc"];
                System.Xml.XmlAttribute posAIndex = progButtons.Attributes["_3PosAIndex"];
                System.Xml.XmlAttribute posBIndex = progButtons.Attributes["_3PosBIndex"];
                System.Xml.XmlAttribute posCIndex = progButtons.Attributes["_3PosCIndex"];
                // Each missing attribute is created and appended before any value is set, so the
                // assignments below always have an attribute to write to.
                if (posAFunc == null)
                {
                    posAFunc = doc.CreateAttribute("_3PosAFunc");
                    progButtons.Attributes.Append(posAFunc);
                }
                if (posBFunc == null)
                {
                    posBFunc = doc.CreateAttribute("_3PosBFunc");
                    progButtons.Attributes.Append(posBFunc);
                }
                if (posCFunc == null)
                {
                    posCFunc = doc.CreateAttribute("_3PosCFunc");
                    progButtons.Attributes.Append(posCFunc);
                }
                if (posAIndex == null)
                {
                    posAIndex = doc.CreateAttribute("_3PosAIndex");
                    progButtons.Attributes.Append(posAIndex);
                }
                if (posBIndex == null)
                {
                    posBIndex = doc.CreateAttribute("_3PosBIndex");
                    progButtons.Attributes.Append(posBIndex);
                }
                if (posCIndex == null)
                {
                    posCIndex = doc.CreateAttribute("_3PosCIndex");
                    progButtons.Attributes.Append(posCIndex);
                }
                posAFunc.Value = "CHAN_BANK";
                posBFunc.Value = "CHAN_BANK";
                posCFunc.Value = "CHAN_BANK";
                posAIndex.Value = "1";
                posBIndex.Value = "2";
                posCIndex.Value = "3";
            }
        }
        /// <summary>
        /// Returns true only when all six three-position attributes exist; their values are not
        /// checked. When progButtons is absent, result keeps its initial true, matching
        /// SetThreePositionSwitchDefaults, which also does nothing in that case.
        /// </summary>
        internal static bool HasThreePositionSwitchSettings(System.Xml.XmlDocument doc)
        {
            bool result = true;
            System.Xml.XmlNode progButtons = doc.SelectSingleNode("descendant::platformConfig/progButtons");
            if (progButtons != null)
            {
                System.Xml.XmlAttribute posAFunc = progButtons.Attributes["_3PosAFunc"];
                System.Xml.XmlAttribute posBFunc = progButtons.Attributes["_3PosBFunc"];
                System.Xml.XmlAttribute posCFunc = progButtons.Attributes["_3PosCFunc"];
                System.Xml.XmlAttribute posAIndex = progButtons.Attributes["_3PosAIndex"];
                System.Xml.XmlAttribute posBIndex = progButtons.Attributes["_3PosBIndex"];
                System.Xml.XmlAttribute posCIndex = progButtons.Attributes["_3PosCIndex"];
                result = posAFunc != null && posBFunc != null && posCFunc != null && posAIndex != null && posBIndex != null && posCIndex != null;
            }
            return result;
        }
        /// <summary>
        /// Ensures accessoryConfig and manDownConfig under platformConfig exist with fixed default
        /// attributes and, when accessoryButtons has no buttons, adds three default buttons. A
        /// platformConfig element must exist whenever either config element has to be created.
        /// </summary>
        internal static void SetAccessoryAndManDownDefaults(System.Xml.XmlDocument doc)
        {
            System.Xml.XmlNode accessoryConfig = doc.SelectSingleNode("descendant::platformConfig/accessoryConfig");
            if (accessoryConfig == null)
            {
                // The new accessoryConfig is appended as the last child of platformConfig.
                System.Xml.XmlNode platformConfig = doc.SelectSingleNode("descendant::platformConfig");
                accessoryConfig = doc.CreateNode(System.Xml.XmlNodeType.Element, "accessoryConfig", (string)null);
                platformConfig.AppendChild(accessoryConfig);
            }
            System.Xml.XmlAttribute noiseCancellation = accessoryConfig.Attributes["noiseCancellation"];
            if (noiseCancellation == null)
            {
                noiseCancellation = doc.CreateAttribute("noiseCancellation");
                accessoryConfig.Attributes.Append(noiseCancellation);
            }
            System.Xml.XmlAttribute micSelectMode = accessoryConfig.Attributes["micSelectMode"];
            if (micSelectMode == null)
            {
                micSelectMode = doc.CreateAttribute("micSelectMode");
                accessoryConfig.Attributes.Append(micSelectMode);
            }
            System.Xml.XmlAttribute pttMode = accessoryConfig.Attributes["pttMode"];
            if (pttMode == null)
            {
                pttMode = doc.CreateAttribute("pttMode");
                accessoryConfig.Attributes.Append(pttMode);
            }
            // These values are written even when the attributes already existed, so earlier
            // settings are replaced.
            noiseCancellation.Value = "ON";
            micSelectMode.Value = "TOP";
            pttMode.Value = "BOTH";
            System.Xml.XmlNode accessoryButtons = doc.SelectSingleNode("descendant::platformConfig/accessoryConfig/accessoryButtons");
            if (accessoryButtons == null)
            {
                accessoryButtons = doc.CreateNode(System.Xml.XmlNodeType.Element, "accessoryButtons", (string)null);
                accessoryConfig.AppendChild(accessoryButtons);
            }
            // Buttons are generated only when the list is empty; a list with one, two or more
            // buttons is left as is, and HasAccessoryAndManDownSettings will still report false
            // unless it holds exactly three.
            System.Xml.XmlNodeList buttonList = doc.SelectNodes("descendant::platformConfig/accessoryConfig/accessoryButtons/accessoryButton");
            if (buttonList != null && buttonList.Count == 0)
            {
                // The two arrays are paired by index: button 0 is ACC_USER_1 with UNASSIGNED,
                // button 1 is ACC_USER_2 with UNASSIGNED, button 2 is ACC_EMERGENCY with
                // EMERGENCY_CALL.
                string[] array = new string[3] { "ACC_USER_1", "ACC_USER_2", "ACC_EMERGENCY" };
                string[] array2 = new string[3] { "UNASSIGNED", "UNASSIGNED", "EMERGENCY_CALL" };
                int num = 0;
                // Runs exactly three times, for num 0, 1 and 2; each button gets function,
                // extraData (always empty) and buttonName attributes in that order and is appended
                // after any earlier button.
                do
                {
                    System.Xml.XmlNode button = doc.CreateNode(System.Xml.XmlNodeType.Element, "accessoryButton", (string)null);
                    System.Xml.XmlAttribute function = doc.CreateAttribute("function");
                    System.Xml.XmlAttribute extraData = doc.CreateAttribute("extraData");
                    System.Xml.XmlAttribute buttonName = doc.CreateAttribute("buttonName");
                    function.Value = array2[num];
                    buttonName.Value = array[num];
                    extraData.Value = "";
                    button.Attributes.Append(function);
                    button.Attributes.Append(extraData);
                    button.Attributes.Append(buttonName);
                    accessoryButtons.AppendChild(button);
                    num++;
                }
                while (num < 3);
            }
            // Same create-if-missing pattern as accessoryConfig; platformConfig is looked up again
            // because the earlier local exists only inside that block.
            System.Xml.XmlNode manDownConfig = doc.SelectSingleNode("descendant::platformConfig/manDownConfig");
            if (manDownConfig == null)
            {
                System.Xml.XmlNode platformConfig = doc.SelectSingleNode("descendant::platformConfig");
                manDownConfig = doc.CreateNode(System.Xml.XmlNodeType.Element, "manDownConfig", (string)null);
                platformConfig.AppendChild(manDownConfig);
            }
            System.Xml.XmlAttribute inactivityTime = manDownConfig.Attributes["inactivityTime"];
            if (inactivityTime == null)
            {
                inactivityTime = doc.CreateAttribute("inactivityTime");
                manDownConfig.Attributes.Append(inactivityTime);
            }
            System.Xml.XmlAttribute warningTime = manDownConfig.Attributes["warningTime"];
            if (warningTime == null)
            {
                warningTime = doc.CreateAttribute("warningTime");
                manDownConfig.Attributes.Append(warningTime);
            }
            System.Xml.XmlAttribute sensitivity = manDownConfig.Attributes["sensitivity"];
            if (sensitivity == null)
            {
                sensitivity = doc.CreateAttribute("sensitivity");
                manDownConfig.Attributes.Append(sensitivity);
            }
            System.Xml.XmlAttribute action = manDownConfig.Attributes["action"];
            if (action == null)
            {
                action = doc.CreateAttribute("action");
                manDownConfig.Attributes.Append(action);
            }
            // Written as strings regardless of prior values; for example inactivityTime becomes
            // "240" and warningTime "30".
            inactivityTime.Value = "240";
            warningTime.Value = "30";
            sensitivity.Value = "0";
            action.Value = "MD_EMERGENCY_CALL";
        }
        /// <summary>
        /// Reports true only when the three accessoryConfig attributes and the four manDownConfig
        /// attributes all exist and exactly three accessoryButton elements are present. Unlike
        /// HasThreePositionSwitchSettings, an absent element leaves its attributes null, so it
        /// counts as not set and gives false.
        /// </summary>
        internal static bool HasAccessoryAndManDownSettings(System.Xml.XmlDocument doc)
        {
            System.Xml.XmlNode accessoryConfig = doc.SelectSingleNode("descendant::platformConfig/accessoryConfig");
            System.Xml.XmlAttribute noiseCancellation = null;
            System.Xml.XmlAttribute micSelectMode = null;
            System.Xml.XmlAttribute pttMode = null;
            System.Xml.XmlAttribute inactivityTime = null;
            System.Xml.XmlAttribute warningTime = null;
            System.Xml.XmlAttribute sensitivity = null;
            System.Xml.XmlAttribute action = null;
            int buttonCount = 0;
            if (accessoryConfig != null)
            {
                noiseCancellation = accessoryConfig.Attributes["noiseCancellation"];
                micSelectMode = accessoryConfig.Attributes["micSelectMode"];
                pttMode = accessoryConfig.Attributes["pttMode"];
            }
            System.Xml.XmlNode manDownConfig = doc.SelectSingleNode("descendant::platformConfig/manDownConfig");
            if (manDownConfig != null)
            {
                inactivityTime = manDownConfig.Attributes["inactivityTime"];
                warningTime = manDownConfig.Attributes["warningTime"];
                sensitivity = manDownConfig.Attributes["sensitivity"];
                action = manDownConfig.Attributes["action"];
            }
            // A fourth button fails the check just as a missing one does, since the count must
            // equal 3.
            System.Xml.XmlNodeList buttonList = doc.SelectNodes("descendant::platformConfig/accessoryConfig/accessoryButtons/accessoryButton");
            if (buttonList != null)
            {
                buttonCount = buttonList.Count;
            }
            return noiseCancellation != null && micSelectMode != null && pttMode != null && inactivityTime != null && warningTime != null && sensitivity != null && action != null && buttonCount == 3;
        }
        /// <summary>
        /// Picks a snippet file by radio type and privilege level, reads it from the folder holding
        /// the executing assembly, and inserts its content as a new screenConfig element right
        /// after platformConfig in the mission-load element. Returns false when priv is not one of
        /// the three handled values or the file does not exist; the document is changed only on the
        /// path that returns true.
        /// </summary>
        internal static bool InsertScreenConfig(System.Xml.XmlDocument doc, UnityTranslatorWrapper.UiUserPrivs priv, bool isMobile, int radioType)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
            stringBuilder.Append(System.IO.Path.DirectorySeparatorChar);
            // radioType 1 and 131 select the files ending in CH; every other value, including 0 or
            // negatives, falls to the default branch and its new-prefixed files. For example
            // radioType 131 with eMid gives the assembly folder plus midSnippetCH.xml.
            switch (radioType)
            {
                default:
                    {
                        switch (priv)
                        {
                            case UnityTranslatorWrapper.UiUserPrivs.eFull:
                                stringBuilder.Append("newFullSnippet.xml");
                                break;
                            case UnityTranslatorWrapper.UiUserPrivs.eMid:
                                stringBuilder.Append("newMidSnippet.xml");
                                break;
                            case UnityTranslatorWrapper.UiUserPrivs.eBase:
                                stringBuilder.Append("newBaseSnippet.xml");
                                break;
                            // An unhandled privilege returns before any file is touched.
                            default:
                                return false;
                        }
                        break;
                    }
                case 1:
                case 131:
                    {
                        switch (priv)
                        {
                            case UnityTranslatorWrapper.UiUserPrivs.eFull:
                                stringBuilder.Append("fullSnippetCH.xml");
                                break;
                            case UnityTranslatorWrapper.UiUserPrivs.eMid:
                                stringBuilder.Append("midSnippetCH.xml");
                                break;
                            case UnityTranslatorWrapper.UiUserPrivs.eBase:
                                stringBuilder.Append("baseSnippetCH.xml");
                                break;
                            default:
                                return false;
                        }
                        break;
                    }
            }
            System.Text.StringBuilder snippet = new System.Text.StringBuilder();
            if (System.IO.File.Exists(stringBuilder.ToString()))
            {
                System.IO.StreamReader streamReader = new System.IO.StreamReader(stringBuilder.ToString());
                try
                {
                    // Lines are appended with no separator, so line breaks in the file are dropped
                    // before the text is parsed as XML.
                    while (streamReader.Peek() >= 0)
                    {
                        snippet.Append(streamReader.ReadLine());
                    }
                }
                finally
                {
                    streamReader.Close();
                    streamReader?.Dispose();
                }
                System.Xml.XmlNode root = doc.DocumentElement;
                System.Xml.XmlNode missionLoad;
                // isMobile chooses which mission-load element receives the screenConfig; either
                // name is searched among all descendants of the root.
                if (isMobile)
                {
                    missionLoad = root.SelectSingleNode("descendant::MissionLoadXG100M");
                }
                else
                {
                    missionLoad = root.SelectSingleNode("descendant::xg100PMissionLoad");
                }
                System.Xml.XmlNode platformConfig = missionLoad.SelectSingleNode("descendant::platformConfig");
                System.Xml.XmlElement screenConfig = doc.CreateElement("screenConfig");
                // Setting InnerXml parses the joined text; text that is not well-formed XML throws
                // here, after the file is read but before anything is inserted into the document.
                screenConfig.InnerXml = snippet.ToString();
                missionLoad.InsertAfter(screenConfig, platformConfig);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Walks the attributes of the audioConfig found under platformConfig and, at the first one
        /// named cctTimer, writes val in decimal (45 becomes "45") and returns true. The attribute
        /// is never created: if it is absent the method returns false and the document is
        /// unchanged.
        /// </summary>
        internal static bool SetCctTimer(System.Xml.XmlDocument doc, uint val)
        {
            System.Collections.IEnumerator enumerator = doc.DocumentElement.SelectSingleNode("descendant::platformConfig").SelectSingleNode("descendant::audioConfig").Attributes.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    System.Xml.XmlAttribute attribute = (System.Xml.XmlAttribute)enumerator.Current;
                    if (attribute.Name == "cctTimer")
                    {
                        attribute.Value = val.ToString();
                        return true;
                    }
                }
            }
            finally
            {
                // Disposes the enumerator only when it implements IDisposable, and runs on both
                // the early return and the fall-through path.
                if (enumerator is IDisposable)
                {
                    ((IDisposable)enumerator).Dispose();
                }
            }
            return false;
        }
        /// <summary>
        /// Adds enableTriColorLed="ON" to miscConfig only when the attribute is absent and returns
        /// whether it was added; an existing attribute keeps its value, whatever it is, and false
        /// is returned.
        /// </summary>
        internal static bool AddTriColorLedSetting(System.Xml.XmlDocument doc)
        {
            System.Xml.XmlNode miscConfig = doc.SelectSingleNode("descendant::platformConfig/miscConfig");
            if (miscConfig.Attributes["enableTriColorLed"] == null)
            {
                System.Xml.XmlAttribute attribute = doc.CreateAttribute("enableTriColorLed");
                miscConfig.Attributes.Append(attribute);
                attribute.Value = "ON";
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same pattern as AddTriColorLedSetting for topColorInvert, with the default OFF.
        /// </summary>
        internal static bool AddTopColorInvertSetting(System.Xml.XmlDocument doc)
        {
            System.Xml.XmlNode miscConfig = doc.SelectSingleNode("descendant::platformConfig/miscConfig");
            if (miscConfig.Attributes["topColorInvert"] == null)
            {
                System.Xml.XmlAttribute attribute = doc.CreateAttribute("topColorInvert");
                miscConfig.Attributes.Append(attribute);
                attribute.Value = "OFF";
                return true;
            }
            return false;
        }
        /// <summary>
        /// Adds _2PosB_VAIndex="0" when progButtons exists and lacks it; returns false when
        /// progButtons is missing or the attribute is already there, leaving the document
        /// unchanged.
        /// </summary>
        internal static bool AddTwoPositionBVaIndex(System.Xml.XmlDocument doc)
        {
            System.Xml.XmlNode progButtons = doc.SelectSingleNode("descendant::platformConfig/progButtons");
            if (progButtons != null && progButtons.Attributes["_2PosB_VAIndex"] == null)
            {
                System.Xml.XmlAttribute attribute = doc.CreateAttribute("_2PosB_VAIndex");
                progButtons.Attributes.Append(attribute);
                attribute.Value = "0";
                return true;
            }
            return false;
        }
        /// <summary>
        /// Counterpart of AddTwoPositionBVaIndex for _2PosA_VAIndex, with the same return rules.
        /// </summary>
        internal static bool AddTwoPositionAVaIndex(System.Xml.XmlDocument doc)
        {
            System.Xml.XmlNode progButtons = doc.SelectSingleNode("descendant::platformConfig/progButtons");
            if (progButtons != null && progButtons.Attributes["_2PosA_VAIndex"] == null)
            {
                System.Xml.XmlAttribute attribute = doc.CreateAttribute("_2PosA_VAIndex");
                progButtons.Attributes.Append(attribute);
                attribute.Value = "0";
                return true;
            }
            return false;
        }
        /// <summary>
        /// Zeroes the two 32-bit words of the structure (offset 0, and offset 4, which
        /// GetSizeAddress exposes), then stores the pointer returned by fgj at offset 0. The
        /// pointer is kept in an int, so this layout holds 32-bit addresses.
        /// </summary>
        internal static unsafe std.xa* InitializeListA(std.xa* self)
        {
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)self = (int)fgj((std.xe*)self, 0, 0);
            return self;
        }
        /// <summary>
        /// True exactly when fmz returns 0 for str1 and the value foh yields from str2.
        /// </summary>
        internal static unsafe bool StringsEqual(ATL.dx* str1, ATL.dx* str2)
        {
            return fmz(str1, foh((ATL.gp*)str2)) == 0;
        }
        /// <summary>
        /// Releases only the block whose pointer sits at offset 0, through FreeListHead; no other
        /// nodes are visited here.
        /// </summary>
        internal static unsafe void DestroyListD(std.xd* self)
        {
            FreeListHead((std.xe*)self);
        }
        /// <summary>
        /// Deletes the pointer stored in the first 32-bit word as one 36-byte block, the same node
        /// size AllocateNodes and the other free helpers use.
        /// </summary>
        internal static unsafe void FreeListHead(std.xe* self)
        {
            delete((void*)*(int*)self, 36u);
        }
        /// <summary>
        /// Same steps as InitializeListA: zero the pointer and size words, then store fgj's result
        /// at offset 0.
        /// </summary>
        internal static unsafe std.xd* InitializeListD(std.xd* self)
        {
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)self = (int)fgj((std.xe*)self, 0, 0);
            return self;
        }
        /// <summary>
        /// Teardown is handed entirely to fga.
        /// </summary>
        internal static unsafe void DestroyListA(std.xa* self)
        {
            fga(self);
        }
        /// <summary>
        /// Copies the 32-bit pointer at offset 0 of the list into the iterator and returns the
        /// caller's result buffer.
        /// </summary>
        internal static unsafe std.xf* GetBeginIteratorF(std.xa* self, std.xf* result)
        {
            *(int*)result = *(int*)self;
            return result;
        }
        /// <summary>
        /// Stores only the node pointer; _Plist is ignored, so the iterator keeps no link to its
        /// list.
        /// </summary>
        internal static unsafe std.xf* InitializeIteratorF(std.xf* self, std.xh* _Pnode, std.xi* _Plist)
        {
            *(int*)self = (int)_Pnode;
            return self;
        }
        /// <summary>
        /// The head pointer is at offset 0, so the structure's own address is also the address of
        /// that field.
        /// </summary>
        internal static unsafe std.xh** GetHeadAddress(std.xe* self)
        {
            return (std.xh**)self;
        }
        /// <summary>
        /// _Pnode is released as one 36-byte block; self is not read or updated.
        /// </summary>
        internal static unsafe void FreeNodeE(std.xe* self, std.xh* _Pnode)
        {
            delete(_Pnode, 36u);
        }
        /// <summary>
        /// Same initialization as InitializeListA, applied to the xe structure directly.
        /// </summary>
        internal static unsafe std.xe* InitializeListE(std.xe* self)
        {
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)self = (int)fgj(self, 0, 0);
            return self;
        }
        /// <summary>
        /// Like InitializeIteratorF: keeps only the node pointer and ignores _Plist.
        /// </summary>
        internal static unsafe std.wy* InitializeIteratorWy(std.wy* self, std.xh* _Pnode, std.xi* _Plist)
        {
            *(int*)self = (int)_Pnode;
            return self;
        }
        /// <summary>
        /// The size field is the second 32-bit word, four bytes past the start.
        /// </summary>
        internal static unsafe uint* GetSizeAddress(std.xe* self)
        {
            return (uint*)((nint)self + 4);
        }
        /// <summary>
        /// Value and allocator views share offset 0, so this and GetNodeAllocator return the same
        /// address under different types.
        /// </summary>
        internal static unsafe std.xi* GetListValue(std.xe* self)
        {
            return (std.xi*)self;
        }
        internal static unsafe std.xk* GetNodeAllocator(std.xe* self)
        {
            return (std.xk*)self;
        }
        /// <summary>
        /// Makes the same fgj call with two zero arguments that the list initializers use to fill
        /// offset 0.
        /// </summary>
        internal static unsafe std.xh* BuyHeadNode(std.xe* self)
        {
            return fgj(self, 0, 0);
        }
        internal static unsafe void FreeNodeD(std.xd* self, std.xh* _Pnode)
        {
            delete(_Pnode, 36u);
        }
        /// <summary>
        /// As with the list helpers, the pair's value and allocator both start at offset 0.
        /// </summary>
        internal static unsafe std.xi* GetPairValue(std.xl* self)
        {
            return (std.xi*)self;
        }
        internal static unsafe std.xk* GetPairAllocator(std.xl* self)
        {
            return (std.xk*)self;
        }
        internal static unsafe std.xh* AllocateNodes(std.xk* self, uint _Count)
        {
            uint size = _Count * 36;
            void* memory;
            if (119304647u < _Count)
            {
                memory = exs(uint.MaxValue);
            }
            else
            {
                memory = ((size >= 4096) ? exs(size) : ((size != 0) ? @new(size) : null));
            }
            return (std.xh*)memory;
        }
        /// <summary>
        /// The allocator is not consulted; the node is deleted as a 36-byte block.
        /// </summary>
        internal static unsafe void DeallocateNode(std.xk* _Al, std.xh* _Ptr)
        {
            delete(_Ptr, 36u);
        }
        /// <summary>
        /// Zeroes both words; the tag only selects this overload and is not read.
        /// </summary>
        internal static unsafe std.xl* InitializePair(std.xl* self, std._Zero_then_variadic_args_t tag)
        {
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            return self;
        }
        internal static unsafe umP25TId* AddressOfValue(umP25TId* _Val)
        {
            return _Val;
        }
        internal static unsafe void DestroyValue(std.xk* allocator, umP25TId* _Ptr)
        {
        }
        internal static unsafe std.xh** AddressOfNodePointer(std.xh** _Val)
        {
            return _Val;
        }
        /// <summary>
        /// Copies the 32-bit pointer value from value into _Ptr; the allocator is unused.
        /// </summary>
        internal static unsafe void ConstructNodePointer(std.xk* allocator, std.xh** _Ptr, std.xh** value)
        {
            *(int*)_Ptr = *(int*)value;
        }
        /// <summary>
        /// Mirrors the size rule of AllocateNodes: _Count * 36 when _Count is at most 119304647,
        /// otherwise uint.MaxValue as the overflow marker. For example 10 gives 360.
        /// </summary>
        internal static uint GetAllocationSize(uint _Count)
        {
            uint size = _Count * 36;
            uint result;
            if (119304647 >= _Count)
            {
                result = size;
            }
            else
            {
                result = uint.MaxValue;
            }
            return result;
        }
        internal static unsafe std.xi* InitializeListValue(std.xi* self)
        {
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            return self;
        }
        internal static unsafe std.xk* GetAllocator(std.xk* self)
        {
            return self;
        }
        /// <summary>
        /// Fixed limit: the largest node count whose 36-byte total still fits in a uint, the same
        /// bound AllocateNodes checks.
        /// </summary>
        internal static unsafe uint GetMaxSize(std.xa* self)
        {
            return 119304647u;
        }
        internal static unsafe uint GetAllocatorMaxSize(std.xk* allocator)
        {
            return 119304647u;
        }
        internal static unsafe std.xk* GetNodeAllocatorE(std.xe* self)
        {
            return (std.xk*)self;
        }
        internal static unsafe std.xk* GetPairAllocatorL(std.xl* self)
        {
            return (std.xk*)self;
        }
        internal static unsafe umP25TId* ForwardValue(umP25TId* _Arg)
        {
            return _Arg;
        }
        internal static unsafe void DestroyNodePointer(std.xk* allocator, std.xh** _Ptr)
        {
        }
        internal static unsafe std.xh** ForwardNodePointer(std.xh** _Arg)
        {
            return _Arg;
        }
        /// <summary>
        /// Thin wrapper that forwards to MessageBoxW and returns its result unchanged.
        /// </summary>
        internal static unsafe int MessageBox(HWND__* hWnd, char* lpText, char* lpCaption, uint uType)
        {
            return MessageBoxW(hWnd, lpText, lpCaption, uType);
        }
        internal static unsafe ATL.IAtlStringMgr* GetStringManager()
        {
            return AfxGetStringManager();
        }
        /// <summary>
        /// Always returns null, whatever iterator is passed.
        /// </summary>
        internal static unsafe std._Container_base0* GetContainer(std._Iterator_base0* iterator)
        {
            return null;
        }
        /// <summary>
        /// True only when the bytes at offsets 25, 26, 27 and 28 are all nonzero; byte 25 is tested
        /// first and a zero there skips the other three.
        /// </summary>
        internal static unsafe bool AreAllOverridesEnabled(RpmUnityOverrides* self)
        {
            int num;
            if (*(byte*)((nint)self + 25) != 0)
            {
                num = ((*(byte*)((nint)self + 26) != 0 && *(byte*)((nint)self + 27) != 0 && *(byte*)((nint)self + 28) != 0) ? 1 : 0);
            }
            else
            {
                num = 0;
            }
            return (byte)num != 0;
        }
        /// <summary>
        /// Writes a one-byte bool at offset 4; SetGStarOverrideId below writes the id as an int at
        /// offset 8.
        /// </summary>
        internal static unsafe void SetGStarOverrideUse(CGStarOverrideData* self, bool use)
        {
            *(bool*)((nint)self + 4) = use;
        }
        internal static unsafe void SetGStarOverrideId(CGStarOverrideData* self, int id)
        {
            *(int*)((nint)self + 8) = id;
        }
        internal static unsafe void DestroyGStarOverrideData(CGStarOverrideData* self)
        {
        }
        /// <summary>
        /// The four octets occupy bytes 4 to 7 and which selects one. An index outside 0 to 3 is
        /// clamped to 0, so which = 7 overwrites the first octet rather than writing past the four.
        /// </summary>
        internal static unsafe void SetMmsOverrideIpOctet(CMMSOverrideIPData* self, int which, byte val)
        {
            if (which < 0 || which > 3)
            {
                which = 0;
            }
            *(byte*)((nint)self + which + 4) = val;
        }
        internal static unsafe void DestroyMmsOverrideIpData(CMMSOverrideIPData* self)
        {
        }
        /// <summary>
        /// Closes ghMutex2 and frees the hMod library when set, then nulls each field so a second
        /// call does nothing.
        /// </summary>
        internal static unsafe void ReleaseHandles_XlatorUnityTrans()
        {
            if (ghMutex2 != null)
            {
                CloseHandle(ghMutex2);
                ghMutex2 = null;
            }
            if (hMod != null)
            {
                FreeLibrary(hMod);
                hMod = null;
            }
        }
        internal static void InitializeHandles_XlatorUnityTrans()
        {
        }
        /// <summary>
        /// The word at offset 0 points either at the inline buffer at offset 4 or at heap memory;
        /// only heap memory is freed.
        /// </summary>
        internal static unsafe void DestroyAnsiConversion(ATL.xq* self)
        {
            sbyte* buffer = (sbyte*)*(int*)self;
            if ((nint)buffer != (nint)self + 4)
            {
                free(buffer);
            }
        }
        /// <summary>
        /// Points the buffer word at the inline storage before converting, so AllocateAnsiBuffer
        /// starts from the fixed-buffer state; conversion uses code page 3.
        /// </summary>
        internal static unsafe ATL.xq* InitializeAnsiConversion(ATL.xq* self, char* psz)
        {
            *(int*)self = (int)((nint)self + 4);
            ConvertToAnsi(self, psz, 3u);
            return self;
        }
        /// <summary>
        /// Same rule as DestroyAnsiConversion: free only when the pointer is not the inline buffer.
        /// </summary>
        internal static unsafe void DestroyWideConversion(ATL.xr* self)
        {
            char* buffer = (char*)*(int*)self;
            if ((nint)buffer != (nint)self + 4)
            {
                free(buffer);
            }
        }
        /// <summary>
        /// Starts on the inline buffer, as InitializeAnsiConversion does, then copies psz through
        /// CopyWide.
        /// </summary>
        internal static unsafe ATL.xr* InitializeWideConversion(ATL.xr* self, char* psz)
        {
            *(int*)self = (int)((nint)self + 4);
            CopyWide(self, psz);
            return self;
        }
        /// <summary>
        /// Returns self without copying anything from _Al.
        /// </summary>
        internal static unsafe std.xk* InitializeAllocator(std.xk* self, std.xk* _Al)
        {
            return self;
        }
        internal static unsafe std.xp* GetBeginIteratorP(std.xa* self, std.xp* result)
        {
            *(int*)result = *(int*)self;
            return result;
        }
        /// <summary>
        /// Converts the null-terminated UTF-16 string psz into the buffer owned by self with
        /// WideCharToMultiByte and the given code page. A null psz sets the pointer word to 0 and
        /// returns.
        /// </summary>
        internal static unsafe void ConvertToAnsi(ATL.xq* self, char* psz, uint nConvertCodePage)
        {
            if (psz == null)
            {
                *(int*)self = 0;
                return;
            }
            // Scans to the terminating zero char; for an empty string end stays at psz.
            char* end = psz;
            if (*(short*)psz != 0)
            {
                do
                {
                    end++;
                }
                while (*(short*)end != 0);
            }
            // Length in chars including the terminator: for "abc" end minus psz is 6 bytes, 6 >> 1
            // = 3, plus 1 gives 4. bufferSize allows 4 bytes per char, 16 here, which fits the
            // 128-byte inline buffer; 32 chars plus terminator need 132 and move to the heap.
            int length = (int)(((nint)end - (nint)psz >> 1) + 1);
            int bufferSize = length << 2;
            AllocateAnsiBuffer((sbyte**)self, bufferSize, (sbyte*)((nint)self + 4), 128);
            // Zero means failure. When the last error is 122, the call is repeated with a null
            // buffer to get the needed size, the buffer is resized and the conversion retried;
            // success returns. Any other failure, or a failed retry, frees a heap buffer and calls
            // fjq.
            if (0 == WideCharToMultiByte(nConvertCodePage, 0u, psz, length, (sbyte*)*(int*)self, bufferSize, null, null))
            {
                if (GetLastError() == 122)
                {
                    bufferSize = WideCharToMultiByte(nConvertCodePage, 0u, psz, length, null, 0, null, null);
                    AllocateAnsiBuffer((sbyte**)self, bufferSize, (sbyte*)((nint)self + 4), 128);
                    if (0 != WideCharToMultiByte(nConvertCodePage, 0u, psz, length, (sbyte*)*(int*)self, bufferSize, null, null))
                    {
                        return;
                    }
                }
                FreeAnsiBuffer((sbyte*)*(int*)self, (sbyte*)((nint)self + 4), 128);
                fjq();
            }
        }
        /// <summary>
        /// Copies the null-terminated psz into self's buffer: the length is counted as in
        /// ConvertToAnsi (chars including terminator), AllocateWideBuffer sizes the buffer, and fjs
        /// copies length * 2 bytes, with the same figure given as destination capacity. A null psz
        /// sets the pointer word to 0.
        /// </summary>
        internal static unsafe void CopyWide(ATL.xr* self, char* psz)
        {
            if (psz == null)
            {
                *(int*)self = 0;
                return;
            }
            char* end = psz;
            if (*(short*)psz != 0)
            {
                do
                {
                    end++;
                }
                while (*(short*)end != 0);
            }
            int length = (int)(((nint)end - (nint)psz >> 1) + 1);
            AllocateWideBuffer((char**)self, length, (char*)((nint)self + 4), 128);
            char* buffer = (char*)*(int*)self;
            uint byteCount = (uint)(length * 2);
            // Results 0 and 80 are accepted; 12 raises AfxThrowMemoryException and any other value
            // AfxThrowInvalidArgException.
            switch (fjs(buffer, byteCount, psz, byteCount))
            {
                case 0:
                case 80:
                    break;
                case 12:
                    AfxThrowMemoryException();
                    break;
                default:
                    AfxThrowInvalidArgException();
                    break;
            }
        }
        internal static unsafe std.xp* InitializeIteratorP(std.xp* self, std.xh* _Pnode, std.xi* _Plist)
        {
            *(int*)self = (int)_Pnode;
            return self;
        }
        internal static unsafe std.xs* InitializeIteratorS(std.xs* self, std.xh* _Pnode, std.xi* _Plist)
        {
            *(int*)self = (int)_Pnode;
            return self;
        }
        internal static unsafe std.xh** GetHeadAddressE(std.xe* self)
        {
            return (std.xh**)self;
        }
        internal static unsafe std.xi* GetListValueE(std.xe* self)
        {
            return (std.xi*)self;
        }
        internal static unsafe std.xi* GetPairValueL(std.xl* self)
        {
            return (std.xi*)self;
        }
        /// <summary>
        /// Same initialization as InitializeListD; _Al is not used.
        /// </summary>
        internal static unsafe std.xd* InitializeListDWithAllocator(std.xd* self, std.xk* _Al)
        {
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)self = (int)fgj((std.xe*)self, 0, 0);
            return self;
        }
        /// <summary>
        /// Frees pBuff only when it is not the inline buffer; nFixedBufferLength is not read.
        /// </summary>
        internal static unsafe void FreeAnsiBuffer(sbyte* pBuff, sbyte* pszFixedBuffer, int nFixedBufferLength)
        {
            if ((nint)pBuff != (nint)pszFixedBuffer)
            {
                free(pBuff);
            }
        }
        /// <summary>
        /// Wide counterpart of FreeAnsiBuffer with the same rule.
        /// </summary>
        internal static unsafe void FreeWideBuffer(char* pBuff, char* pszFixedBuffer, int nFixedBufferLength)
        {
            if ((nint)pBuff != (nint)pszFixedBuffer)
            {
                free(pBuff);
            }
        }
        internal static unsafe std.xi* ForwardListValue(std.xi* _Val)
        {
            return _Val;
        }
        internal static unsafe std.xi* MoveListValue(std.xi* _Val)
        {
            return _Val;
        }
        /// <summary>
        /// Makes *ppBuff point at storage for nLength bytes, choosing between the inline
        /// pszFixedBuffer of nFixedBufferLength bytes and heap memory. Null arguments or a negative
        /// length call ezf with one code before the buffer is changed.
        /// </summary>
        internal static unsafe void AllocateAnsiBuffer(sbyte** ppBuff, int nLength, sbyte* pszFixedBuffer, int nFixedBufferLength)
        {
            if (ppBuff == null)
            {
                ezf(-2147024809);
            }
            if (nLength < 0)
            {
                ezf(-2147024809);
            }
            if (pszFixedBuffer == null)
            {
                ezf(-2147024809);
            }
            // Four cases: a heap buffer needing more than the fixed length is resized with
            // _recalloc; a heap buffer that now fits is freed and replaced by the inline buffer;
            // an inline buffer needing more gets new calloc memory; an inline buffer that fits
            // stays. E.g. inline with nLength 200 and a fixed length of 128 gives calloc(200, 1).
            uint current = *(uint*)ppBuff;
            if ((int)current != (nint)pszFixedBuffer)
            {
                if (nLength > nFixedBufferLength)
                {
                    sbyte* value = (sbyte*)_recalloc((void*)current, (uint)nLength, 1);
                    if (value == null)
                    {
                        ezf(-2147024882);
                    }
                    *(int*)ppBuff = (int)value;
                }
                else
                {
                    free((void*)current);
                    *(int*)ppBuff = (int)pszFixedBuffer;
                }
            }
            else if (nLength > nFixedBufferLength)
            {
                *(int*)ppBuff = (int)calloc((uint)nLength, 1);
            }
            else
            {
                *(int*)ppBuff = (int)pszFixedBuffer;
            }
            // Catches a null from calloc; a null from _recalloc is already checked above. Either
            // way ezf is called with the second code.
            if (*(int*)ppBuff == 0)
            {
                ezf(-2147024882);
            }
        }
        /// <summary>
        /// Same four-case logic as AllocateAnsiBuffer with 2-byte elements, so nLength and
        /// nFixedBufferLength count chars; 128 chars is 256 bytes.
        /// </summary>
        internal static unsafe void AllocateWideBuffer(char** ppBuff, int nLength, char* pszFixedBuffer, int nFixedBufferLength)
        {
            if (ppBuff == null)
            {
                ezf(-2147024809);
            }
            if (nLength < 0)
            {
                ezf(-2147024809);
            }
            if (pszFixedBuffer == null)
            {
                ezf(-2147024809);
            }
            uint current = *(uint*)ppBuff;
            if ((int)current != (nint)pszFixedBuffer)
            {
                if (nLength > nFixedBufferLength)
                {
                    char* value = (char*)_recalloc((void*)current, (uint)nLength, 2);
                    if (value == null)
                    {
                        ezf(-2147024882);
                    }
                    *(int*)ppBuff = (int)value;
                }
                else
                {
                    free((void*)current);
                    *(int*)ppBuff = (int)pszFixedBuffer;
                }
            }
            else if (nLength > nFixedBufferLength)
            {
                *(int*)ppBuff = (int)calloc((uint)nLength, 2);
            }
            else
            {
                *(int*)ppBuff = (int)pszFixedBuffer;
            }
            if (*(int*)ppBuff == 0)
            {
                ezf(-2147024882);
            }
        }
        /// <summary>
        /// Copies the node pointer from the iterator into the const iterator.
        /// </summary>
        internal static unsafe std.wy* ToConstIterator(std.xp* self, std.wy* result)
        {
            *(int*)result = *(int*)self;
            return result;
        }
        /// <summary>
        /// Iterators are equal when they hold the same node pointer.
        /// </summary>
        internal static unsafe bool IteratorsEqual(std.xp* self, std.xp* _Right)
        {
            return *(int*)self == *(int*)_Right;
        }
        internal static unsafe std.xk* ForwardAllocator(std.xk* _Arg)
        {
            return _Arg;
        }
        /// <summary>
        /// Same initialization as InitializeListE; _Al is not used.
        /// </summary>
        internal static unsafe std.xe* InitializeListEWithAllocator(std.xe* self, std.xk* _Al)
        {
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)self = (int)fgj(self, 0, 0);
            return self;
        }
        internal static unsafe std.wy* InitializeConstIterator(std.wy* self, std.xp* _It)
        {
            *(int*)self = *(int*)_It;
            return self;
        }
        internal static unsafe bool ConstIteratorsDiffer(std.wy* self, std.wy* _Right)
        {
            return *(int*)self != *(int*)_Right;
        }
        /// <summary>
        /// The stored element begins 8 bytes past the node address the iterator holds.
        /// </summary>
        internal static unsafe umP25TId* GetNodeValue(std.wy* self)
        {
            return (umP25TId*)(*(int*)self + 8);
        }
        internal static unsafe bool ConstIteratorsEqual(std.wy* self, std.wy* _Right)
        {
            return *(int*)self == *(int*)_Right;
        }
        /// <summary>
        /// Zeroes both words; neither the tag nor _Val1 is read.
        /// </summary>
        internal static unsafe std.xl* InitializePairWithAllocator(std.xl* self, std._One_then_variadic_args_t tag, std.xk* _Val1)
        {
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            return self;
        }
        /// <summary>
        /// Both range destroyers are empty, so no per-element teardown runs here.
        /// </summary>
        internal static unsafe void DestroyRange(std.xp* _First, std.xp* _Last)
        {
        }
        internal static unsafe void DestroyRangeWithAllocator(std.xp* first, std.xp* last, std.dv allocator)
        {
        }
    }
}
