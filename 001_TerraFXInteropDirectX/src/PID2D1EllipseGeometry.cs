/*
 * Wraps an ID2D1EllipseGeometry pointer and gives implicit conversions to the raw pointer, up
 * through ID2D1Geometry*, ID2D1Resource* and IUnknown*, and to void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1EllipseGeometry
{
    private readonly ID2D1EllipseGeometry* p;

    public static implicit operator PID2D1EllipseGeometry(ID2D1EllipseGeometry* p) => *(PID2D1EllipseGeometry*)&p;

    public static implicit operator ID2D1EllipseGeometry*(PID2D1EllipseGeometry value) => value.p;

    /// <summary>
    /// Lets an ellipse be handed to any API that takes a geometry without a manual cast; the
    /// address and reference count are unchanged.
    /// </summary>
    public static implicit operator ID2D1Geometry*(PID2D1EllipseGeometry value) => (ID2D1Geometry*)value.p;

    public static implicit operator ID2D1Resource*(PID2D1EllipseGeometry value) => (ID2D1Resource*)value.p;

    public static implicit operator IUnknown*(PID2D1EllipseGeometry value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1EllipseGeometry value) => value.p;
}
