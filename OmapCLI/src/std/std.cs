/*
 * Declares seven value types in the std namespace, each with only a static CopyFrom that takes
 * target and source pointers of its own type. Each body holds no statements, so a call leaves the
 * memory at target exactly as it was.
 */
namespace std
{
    internal struct NativeValueW
    {
        public static unsafe void CopyFrom(NativeValueW* target, NativeValueW* source)
        {
        }
    }

    internal struct NativeValueAA
    {
        public static unsafe void CopyFrom(NativeValueAA* target, NativeValueAA* source)
        {
        }
    }

    internal struct NativeValueAC
    {
        public static unsafe void CopyFrom(NativeValueAC* target, NativeValueAC* source)
        {
        }
    }

    internal struct NativeValueAE
    {
        public static unsafe void CopyFrom(NativeValueAE* target, NativeValueAE* source)
        {
        }
    }

    internal struct NativeValueAG
    {
        public static unsafe void CopyFrom(NativeValueAG* target, NativeValueAG* source)
        {
        }
    }

    internal struct NativeValueAI
    {
        public static unsafe void CopyFrom(NativeValueAI* target, NativeValueAI* source)
        {
        }
    }

    internal struct NativeValueAK
    {
        public static unsafe void CopyFrom(NativeValueAK* target, NativeValueAK* source)
        {
        }
    }
}
