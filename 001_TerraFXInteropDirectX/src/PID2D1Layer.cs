/*
 * Wraps an ID2D1Layer pointer so it passes implicitly as ID2D1Layer*, ID2D1Resource*, IUnknown* or
 * void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1Layer
{
    private readonly ID2D1Layer* p;

    public static implicit operator PID2D1Layer(ID2D1Layer* p) => *(PID2D1Layer*)&p;

    public static implicit operator ID2D1Layer*(PID2D1Layer value) => value.p;

    public static implicit operator ID2D1Resource*(PID2D1Layer value) => (ID2D1Resource*)value.p;

    public static implicit operator IUnknown*(PID2D1Layer value) => (IUnknown*)value.p;

    /// <summary>
    /// Exposes the address untyped; the wrapper still holds no reference of its own to the object.
    /// </summary>
    public static implicit operator void*(PID2D1Layer value) => value.p;
}
