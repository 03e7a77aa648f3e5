/*
 * Wraps an ID2D1GeometryRealization pointer as a stack-only value that converts implicitly to
 * ID2D1GeometryRealization*, ID2D1Resource*, IUnknown* or void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1GeometryRealization
{
    /// <summary>
    /// No ID2D1Geometry conversion is defined, so a realization cannot stand in for a geometry
    /// through this wrapper.
    /// </summary>
    private readonly ID2D1GeometryRealization* p;

    public static implicit operator PID2D1GeometryRealization(ID2D1GeometryRealization* p) => *(PID2D1GeometryRealization*)&p;

    public static implicit operator ID2D1GeometryRealization*(PID2D1GeometryRealization value) => value.p;

    public static implicit operator ID2D1Resource*(PID2D1GeometryRealization value) => (ID2D1Resource*)value.p;

    public static implicit operator IUnknown*(PID2D1GeometryRealization value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1GeometryRealization value) => value.p;
}
