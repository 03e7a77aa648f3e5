/*
 * Wraps an ID2D1GradientMesh pointer in a ref struct with implicit conversions to
 * ID2D1GradientMesh*, ID2D1Resource*, IUnknown* and void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1GradientMesh
{
    private readonly ID2D1GradientMesh* p;

    /// <summary>
    /// Copies the pointer bits into the one-field struct; nothing is validated or counted.
    /// </summary>
    public static implicit operator PID2D1GradientMesh(ID2D1GradientMesh* p) => *(PID2D1GradientMesh*)&p;

    public static implicit operator ID2D1GradientMesh*(PID2D1GradientMesh value) => value.p;

    public static implicit operator ID2D1Resource*(PID2D1GradientMesh value) => (ID2D1Resource*)value.p;

    public static implicit operator IUnknown*(PID2D1GradientMesh value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1GradientMesh value) => value.p;
}
