using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>
/// The C runtime and Win32 helpers the managed paths of 025 call (operator new/delete, memmove,
/// Sleep, FreeLibrary, the std::list head of RadioOpertations, the default IDEN element), doing
/// the real work over Marshal and Buffer. Native memory comes from the process heap
/// (Marshal.AllocHGlobal), zero bytes give null, and freeing null does nothing.
/// </summary>
internal partial class Module1
{
    /// <summary>A write the user asked for while a personality was opening; carried out once it is open.</summary>
    internal static bool WriteAfterOpenPending;

    internal static unsafe void* @new(uint size) => size == 0 ? null : (void*)Marshal.AllocHGlobal((int)size);

    /// <summary>The block a native record is constructed in (DeleteObject frees it when its constructor throws); the same heap.</summary>
    internal static unsafe void* NewObject(uint size) => @new(size);

    /// <summary>Blocks of 4096 bytes and more (AllocateBytes); the same heap.</summary>
    internal static unsafe void* kms(uint size) => @new(size);

    internal static unsafe void delete(void* p) => Marshal.FreeHGlobal((IntPtr)p);

    internal static unsafe void delete(void* p, uint size) => delete(p);

    internal static unsafe void free(void* p) => delete(p);

    internal static unsafe void* memmove(void* dst, void* src, uint count)
    {
        Buffer.MemoryCopy(src, dst, count, count);
        return dst;
    }

    internal static void Sleep(uint milliseconds) => Thread.Sleep((int)milliseconds);

    [DllImport("kernel32.dll", EntryPoint = "FreeLibrary", SetLastError = true)]
    private static extern int FreeLibraryWin32(IntPtr module);

    internal static unsafe int FreeLibrary(HINSTANCE__* module) => FreeLibraryWin32((IntPtr)module);

    /// <summary>True when the voice annunciation configuration file exists.</summary>
    internal static bool VacFileExists(ref string path) => File.Exists(path);

    /// <summary>
    /// std::list head node: a node of next, previous and value words whose links point at itself.
    /// </summary>
    internal static unsafe void* StdListNewHeadNode(std.sx* list)
    {
        void** head = (void**)@new((uint)(3 * sizeof(void*)));
        head[0] = head;
        head[1] = head;
        head[2] = null;
        return head;
    }

    /// <summary>std::list clear: frees every node after the head, links the head to itself and sets the size (second word) to 0.</summary>
    internal static unsafe void StdListClear(std.sl* list)
    {
        void** head = *(void***)list;
        if (head == null)
            return;
        void** node = (void**)head[0];
        while (node != head)
        {
            void** next = (void**)node[0];
            delete(node);
            node = next;
        }
        head[0] = head;
        head[1] = head;
        *(void**)((byte*)list + sizeof(void*)) = null;
    }

    /// <summary>Constructs a default IDEN element: all 24 bytes zero.</summary>
    internal static unsafe CDefaultIdenElem* ConstructDefaultIdenElem(CDefaultIdenElem* b)
    {
        for (int i = 0; i < 24; i++)
            ((byte*)b)[i] = 0;
        return b;
    }

    /// <summary>The element holds plain values only, so nothing is released.</summary>
    internal static unsafe void DestroyDefaultIdenElem(CDefaultIdenElem* b)
    {
    }

    /// <summary>Runs the destructor of an object whose constructor threw, then frees its memory.</summary>
    internal static unsafe void ___CxxCallUnwindDelDtor(delegate*<void*, void> destructor, void* p)
    {
        destructor(p);
        delete(p);
    }
}

/// <summary>operator new and delete as CannedMessage calls them.</summary>
internal static class Native
{
    internal static unsafe void* New(uint size) => Module1.@new(size);
    internal static unsafe void Delete(void* p) => Module1.delete(p);
}

/// <summary>operator new and delete as CPersonalityToViewModel calls them.</summary>
internal static class CppRuntime
{
    internal static unsafe void* New(uint size) => Module1.@new(size);
    internal static unsafe void Delete(void* p) => Module1.delete(p);
}
