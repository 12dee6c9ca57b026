/*
 * Declares a minimal COM interop view of the MSHTML DOM node interface that exposes only
 * insertBefore, which TwitterComment uses to place a new tweet block ahead of the first existing
 * child.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mshtml
{
    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("3050F5DA-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface IHTMLDOMNode
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(-2147417061)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IHTMLDOMNode insertBefore([MarshalAs(UnmanagedType.Interface), In] IHTMLDOMNode newChild, [MarshalAs(UnmanagedType.Struct), In, Optional] object refChild);
    }
}
