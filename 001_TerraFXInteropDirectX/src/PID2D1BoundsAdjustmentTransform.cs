/*
 * Wraps an ID2D1BoundsAdjustmentTransform pointer so it converts implicitly to and from the raw
 * pointer, and to ID2D1TransformNode*, IUnknown* and void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1BoundsAdjustmentTransform
{
    private readonly ID2D1BoundsAdjustmentTransform* p;

    public static implicit operator PID2D1BoundsAdjustmentTransform(ID2D1BoundsAdjustmentTransform* p) => *(PID2D1BoundsAdjustmentTransform*)&p;

    public static implicit operator ID2D1BoundsAdjustmentTransform*(PID2D1BoundsAdjustmentTransform value) => value.p;

    /// <summary>
    /// No ID2D1ConcreteTransform conversion exists here, so the chain goes directly to
    /// ID2D1TransformNode; a null wrapper yields a null node pointer.
    /// </summary>
    public static implicit operator ID2D1TransformNode*(PID2D1BoundsAdjustmentTransform value) => (ID2D1TransformNode*)value.p;

    public static implicit operator IUnknown*(PID2D1BoundsAdjustmentTransform value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1BoundsAdjustmentTransform value) => value.p;
}
