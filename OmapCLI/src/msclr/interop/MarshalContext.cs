/*
 * Ties native allocations to managed objects so their memory is released by Dispose or, failing
 * that, by a finalizer. marshal_context keeps a list of nodes and, when disposed, disposes each
 * node that implements IDisposable. UnmanagedUnicodeString copies a managed string into HGlobal
 * memory and writes its address to the caller's pointer. UnmanagedBuffer frees a native array
 * through NativeMethods.DeleteArray.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class context_node_base
    {
        public context_node_base()
        {
        }

        public static bool _Needs_Context = true;
    }

    internal class marshal_context : IDisposable
    {
        /// <summary>
        /// Nodes stay in insertion order; entries that are not IDisposable are kept but skipped on
        /// dispose.
        /// </summary>
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        /// <summary>
        /// The list is not cleared afterwards, so a second Dispose visits the same nodes again; the
        /// node types here zero their pointer after freeing for that reason.
        /// </summary>
        private void DisposeNodes()
        {
            foreach (object node in _clean_up_list)
            {
                IDisposable disposable = node as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// There is no finalizer in this class, so the false path frees nothing and the nodes rely
        /// on their own finalizers.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeNodes();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class UnmanagedBuffer : context_node_base, IDisposable
    {
        private unsafe sbyte* _ptr;

        private unsafe void FreeBuffer()
        {
            // The pointer is reset after it is freed, so a second call frees nothing.
            NativeMethods.DeleteArray((void*)_ptr);
            _ptr = null;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                NativeMethods.DeleteArray((void*)_ptr);
                _ptr = null;
            }
            else
            {
                FreeBuffer();
            }
        }

        ~UnmanagedBuffer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class UnmanagedUnicodeString : context_node_base, IDisposable
    {
        private IntPtr _ip;

        /// <summary>
        /// The native copy is UTF-16 and null-terminated, and the caller's pointer is valid only
        /// until this object is disposed or finalized. A null string yields IntPtr.Zero, which both
        /// free paths skip.
        /// </summary>
        public unsafe UnmanagedUnicodeString(char** _to_object, string _from_object)
        {
            IntPtr buffer = Marshal.StringToHGlobalUni(_from_object);
            _ip = buffer;
            *_to_object = (char*)_ip.ToPointer();
        }

        private void FreeString()
        {
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
                _ip = IntPtr.Zero;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                if (_ip != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(_ip);
                    _ip = IntPtr.Zero;
                }
            }
            else
            {
                FreeString();
            }
        }

        ~UnmanagedUnicodeString()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
