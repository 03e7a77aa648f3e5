/*
 * Wraps an ID2D1InkStyle pointer in a ref struct that converts implicitly to ID2D1InkStyle*,
 * ID2D1Resource*, IUnknown* or void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1InkStyle
{
    private readonly ID2D1InkStyle* p;

    public static implicit operator PID2D1InkStyle(ID2D1InkStyle* p) => *(PID2D1InkStyle*)&p;

    public static implicit operator ID2D1InkStyle*(PID2D1InkStyle value) => value.p;

    /// <summary>
    /// This is a direct cast to the resource base; the address and reference count stay the same.
    /// </summary>
    public static implicit operator ID2D1Resource*(PID2D1InkStyle value) => (ID2D1Resource*)value.p;

    public static implicit operator IUnknown*(PID2D1InkStyle value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1InkStyle value) => value.p;
}
