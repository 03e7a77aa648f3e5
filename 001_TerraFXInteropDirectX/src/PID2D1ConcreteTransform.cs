/*
 * Wraps an ID2D1ConcreteTransform pointer; implicit operators turn a raw pointer into the wrapper,
 * and the wrapper into the raw pointer, ID2D1TransformNode*, IUnknown* or void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1ConcreteTransform
{
    private readonly ID2D1ConcreteTransform* p;

    /// <summary>
    /// Dereferencing the cast address of p copies exactly one pointer, which matches the struct's
    /// single field.
    /// </summary>
    public static implicit operator PID2D1ConcreteTransform(ID2D1ConcreteTransform* p) => *(PID2D1ConcreteTransform*)&p;

    public static implicit operator ID2D1ConcreteTransform*(PID2D1ConcreteTransform value) => value.p;

    public static implicit operator ID2D1TransformNode*(PID2D1ConcreteTransform value) => (ID2D1TransformNode*)value.p;

    public static implicit operator IUnknown*(PID2D1ConcreteTransform value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1ConcreteTransform value) => value.p;
}
