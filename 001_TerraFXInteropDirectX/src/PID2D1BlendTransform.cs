/*
 * Wraps a single ID2D1BlendTransform pointer in a stack-only value that converts implicitly to and
 * from that pointer and to each base interface pointer, so one value can feed calls typed for any
 * of them.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1BlendTransform
{
    private readonly ID2D1BlendTransform* p;

    /// <summary>
    /// Copies the pointer's bits by reading the parameter's own address as the struct, which is
    /// valid only because p is the struct's sole field.
    /// </summary>
    public static implicit operator PID2D1BlendTransform(ID2D1BlendTransform* p) => *(PID2D1BlendTransform*)&p;

    public static implicit operator ID2D1BlendTransform*(PID2D1BlendTransform value) => value.p;

    public static implicit operator ID2D1ConcreteTransform*(PID2D1BlendTransform value) => (ID2D1ConcreteTransform*)value.p;

    public static implicit operator ID2D1TransformNode*(PID2D1BlendTransform value) => (ID2D1TransformNode*)value.p;

    public static implicit operator IUnknown*(PID2D1BlendTransform value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1BlendTransform value) => value.p;
}
