// Stand-in for Unity: memory figures, taken from the in-memory objects and the .NET heap.
using System;

namespace UnityEngine
{
    public static class Profiler
    {
        public static int GetRuntimeMemorySize(Object o)
        {
            return o.MemorySize;
        }

        public static long GetMonoUsedSize()
        {
            return GC.GetTotalMemory(false);
        }

        public static long GetMonoHeapSize()
        {
            return GC.GetGCMemoryInfo().HeapSizeBytes;
        }
    }
}
