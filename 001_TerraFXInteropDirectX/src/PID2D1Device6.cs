/*
 * Wraps an ID2D1Device6 pointer so it passes implicitly as ID2D1Device6*, ID2D1Device*,
 * ID2D1Resource*, IUnknown* or void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;

using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1Device6
{
    private readonly ID2D1Device6* p;

    public static implicit operator PID2D1Device6(ID2D1Device6* p) => *(PID2D1Device6*)&p;

    public static implicit operator ID2D1Device6*(PID2D1Device6 value) => value.p;

    /// <summary>
    /// Returns the same address typed as ID2D1Device*; the reference count is left alone, so the
    /// caller still owns the object's lifetime.
    /// </summary>
    public static implicit operator ID2D1Device*(PID2D1Device6 value) => (ID2D1Device*)value.p;

    public static implicit operator ID2D1Resource*(PID2D1Device6 value) => (ID2D1Resource*)value.p;

    public static implicit operator IUnknown*(PID2D1Device6 value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1Device6 value) => value.p;
}
