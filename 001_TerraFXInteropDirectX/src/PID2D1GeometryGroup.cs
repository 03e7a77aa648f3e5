/*
 * Wraps an ID2D1GeometryGroup pointer and converts implicitly to itself, through ID2D1Geometry*,
 * ID2D1Resource* and IUnknown*, and to void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1GeometryGroup
{
    private readonly ID2D1GeometryGroup* p;

    public static implicit operator PID2D1GeometryGroup(ID2D1GeometryGroup* p) => *(PID2D1GeometryGroup*)&p;

    public static implicit operator ID2D1GeometryGroup*(PID2D1GeometryGroup value) => value.p;

    /// <summary>
    /// Lets a group be passed wherever a single geometry pointer is expected, using the same
    /// address with no interface query.
    /// </summary>
    public static implicit operator ID2D1Geometry*(PID2D1GeometryGroup value) => (ID2D1Geometry*)value.p;

    public static implicit operator ID2D1Resource*(PID2D1GeometryGroup value) => (ID2D1Resource*)value.p;

    public static implicit operator IUnknown*(PID2D1GeometryGroup value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1GeometryGroup value) => value.p;
}
