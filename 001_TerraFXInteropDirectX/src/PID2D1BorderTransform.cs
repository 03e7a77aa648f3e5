/*
 * Holds one ID2D1BorderTransform pointer and lets it pass implicitly wherever that pointer,
 * ID2D1ConcreteTransform*, ID2D1TransformNode*, IUnknown* or void* is expected.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1BorderTransform
{
    private readonly ID2D1BorderTransform* p;

    public static implicit operator PID2D1BorderTransform(ID2D1BorderTransform* p) => *(PID2D1BorderTransform*)&p;

    public static implicit operator ID2D1BorderTransform*(PID2D1BorderTransform value) => value.p;

    /// <summary>
    /// The upcasts keep the same address and touch no reference count; they rely on the base
    /// interface's slots leading the derived vtable, so one address serves as either type.
    /// </summary>
    public static implicit operator ID2D1ConcreteTransform*(PID2D1BorderTransform value) => (ID2D1ConcreteTransform*)value.p;

    public static implicit operator ID2D1TransformNode*(PID2D1BorderTransform value) => (ID2D1TransformNode*)value.p;

    public static implicit operator IUnknown*(PID2D1BorderTransform value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1BorderTransform value) => value.p;
}
