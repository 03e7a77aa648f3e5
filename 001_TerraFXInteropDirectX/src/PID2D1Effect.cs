/*
 * Wraps an ID2D1Effect pointer so it converts implicitly to the raw pointer, ID2D1Properties*,
 * IUnknown* or void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1Effect
{
    private readonly ID2D1Effect* p;

    public static implicit operator PID2D1Effect(ID2D1Effect* p) => *(PID2D1Effect*)&p;

    public static implicit operator ID2D1Effect*(PID2D1Effect value) => value.p;

    /// <summary>
    /// Treats the effect as its property interface at the same address, without a query or a
    /// reference count change.
    /// </summary>
    public static implicit operator ID2D1Properties*(PID2D1Effect value) => (ID2D1Properties*)value.p;

    public static implicit operator IUnknown*(PID2D1Effect value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1Effect value) => value.p;
}
