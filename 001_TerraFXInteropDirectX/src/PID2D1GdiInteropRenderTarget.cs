/*
 * Wraps an ID2D1GdiInteropRenderTarget pointer with implicit conversions only to itself, IUnknown*
 * and void*, with no conversion to any other Direct2D interface.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1GdiInteropRenderTarget
{
    private readonly ID2D1GdiInteropRenderTarget* p;

    public static implicit operator PID2D1GdiInteropRenderTarget(ID2D1GdiInteropRenderTarget* p) => *(PID2D1GdiInteropRenderTarget*)&p;

    /// <summary>
    /// Returns the stored pointer unchanged, null included.
    /// </summary>
    public static implicit operator ID2D1GdiInteropRenderTarget*(PID2D1GdiInteropRenderTarget value) => value.p;

    public static implicit operator IUnknown*(PID2D1GdiInteropRenderTarget value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1GdiInteropRenderTarget value) => value.p;
}
