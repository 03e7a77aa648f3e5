/*
 * Wraps an ID2D1LinearGradientBrush pointer; implicit operators yield it as the raw pointer,
 * ID2D1Brush*, ID2D1Resource*, IUnknown* or void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;

using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1LinearGradientBrush
{
    /// <summary>
    /// Because the field is readonly inside a readonly ref struct, the pointer is fixed once
    /// wrapped, and the value cannot be boxed or kept on the heap.
    /// </summary>
    private readonly ID2D1LinearGradientBrush* p;

    public static implicit operator PID2D1LinearGradientBrush(ID2D1LinearGradientBrush* p) => *(PID2D1LinearGradientBrush*)&p;

    public static implicit operator ID2D1LinearGradientBrush*(PID2D1LinearGradientBrush value) => value.p;

    public static implicit operator ID2D1Brush*(PID2D1LinearGradientBrush value) => (ID2D1Brush*)value.p;

    public static implicit operator ID2D1Resource*(PID2D1LinearGradientBrush value) => (ID2D1Resource*)value.p;

    public static implicit operator IUnknown*(PID2D1LinearGradientBrush value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1LinearGradientBrush value) => value.p;
}
