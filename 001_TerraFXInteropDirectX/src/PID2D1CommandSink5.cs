/*
 * Wraps an ID2D1CommandSink5 pointer and exposes implicit conversions to every earlier sink level,
 * from ID2D1CommandSink4 through ID2D1CommandSink, and then to IUnknown and void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;

using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1CommandSink5
{
    /// <summary>
    /// Because this is a readonly ref struct, the wrapper cannot be boxed, stored in a class field
    /// or captured by a lambda, and the pointer never changes once wrapped.
    /// </summary>
    private readonly ID2D1CommandSink5* p;

    public static implicit operator PID2D1CommandSink5(ID2D1CommandSink5* p) => *(PID2D1CommandSink5*)&p;

    public static implicit operator ID2D1CommandSink5*(PID2D1CommandSink5 value) => value.p;

    /// <summary>
    /// Each of these casts returns the same address, relying on each sink interface's vtable
    /// starting with the slots of the one it extends.
    /// </summary>
    public static implicit operator ID2D1CommandSink4*(PID2D1CommandSink5 value) => (ID2D1CommandSink4*)value.p;

    public static implicit operator ID2D1CommandSink3*(PID2D1CommandSink5 value) => (ID2D1CommandSink3*)value.p;

    public static implicit operator ID2D1CommandSink2*(PID2D1CommandSink5 value) => (ID2D1CommandSink2*)value.p;

    public static implicit operator ID2D1CommandSink1*(PID2D1CommandSink5 value) => (ID2D1CommandSink1*)value.p;

    public static implicit operator ID2D1CommandSink*(PID2D1CommandSink5 value) => (ID2D1CommandSink*)value.p;

    public static implicit operator IUnknown*(PID2D1CommandSink5 value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1CommandSink5 value) => value.p;
}
