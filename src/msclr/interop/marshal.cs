/*
 * Helpers that tie unmanaged string buffers to a context so they are freed on disposal.
 * marshal_context holds objects in _clean_up_list and, when disposed, disposes each one that
 * implements IDisposable; the two node types each own one HGlobal block and release it with
 * Marshal.FreeHGlobal.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class context_node_base
    {
        /// <summary>
        /// Static and true, inherited by both node types through this base.
        /// </summary>
        public static bool _Needs_Context = true;
    }

    internal class marshal_context : IDisposable
    {
        internal readonly LinkedList<Object> _clean_up_list = new LinkedList<Object>();

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Entries are disposed from first to last; any that do not implement IDisposable
                // are skipped.
                foreach (Object o in _clean_up_list)
                {
                    IDisposable n = o as IDisposable;
                    if (n != null)
                    {
                        n.Dispose();
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public class InternalMarshaler
        {
        }
    }

    internal unsafe class CharContextNode : context_node_base, IDisposable
    {
        private sbyte* _ptr;

        protected virtual void Dispose(bool disposing)
        {
            Marshal.FreeHGlobal((IntPtr)_ptr);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal unsafe class WCharContextNode : context_node_base, IDisposable
    {
        private IntPtr _ip;

        /// <summary>
        /// Copies the string into a new unmanaged UTF-16 block and writes its address into the
        /// caller's pointer; the block lives until Dispose.
        /// </summary>
        public WCharContextNode(char** _to_object, string _from_object)
        {
            _ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)_ip.ToPointer();
        }

        protected virtual void Dispose(bool disposing)
        {
            // A zero handle is skipped, so nothing is freed when no block is held.
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
