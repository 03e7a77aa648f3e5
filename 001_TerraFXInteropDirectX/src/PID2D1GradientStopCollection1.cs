/*
 * Wraps an ID2D1GradientStopCollection1 pointer and lets it pass implicitly as
 * ID2D1GradientStopCollection1*, ID2D1GradientStopCollection*, ID2D1Resource*, IUnknown* or void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1GradientStopCollection1
{
    private readonly ID2D1GradientStopCollection1* p;

    public static implicit operator PID2D1GradientStopCollection1(ID2D1GradientStopCollection1* p) => *(PID2D1GradientStopCollection1*)&p;

    public static implicit operator ID2D1GradientStopCollection1*(PID2D1GradientStopCollection1 value) => value.p;

    /// <summary>
    /// Lets the extended collection feed parameters typed for the base collection interface at the
    /// same address; no reference is added, so the wrapper must not be used after the object is
    /// released.
    /// </summary>
    public static implicit operator ID2D1GradientStopCollection*(PID2D1GradientStopCollection1 value) => (ID2D1GradientStopCollection*)value.p;

    public static implicit operator ID2D1Resource*(PID2D1GradientStopCollection1 value) => (ID2D1Resource*)value.p;

    public static implicit operator IUnknown*(PID2D1GradientStopCollection1 value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1GradientStopCollection1 value) => value.p;
}
