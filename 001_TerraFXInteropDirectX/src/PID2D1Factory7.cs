/*
 * Wraps an ID2D1Factory7 pointer; implicit operators expose it as ID2D1Factory7*, ID2D1Factory1*,
 * ID2D1Factory*, IUnknown* or void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1Factory7
{
    private readonly ID2D1Factory7* p;

    public static implicit operator PID2D1Factory7(ID2D1Factory7* p) => *(PID2D1Factory7*)&p;

    public static implicit operator ID2D1Factory7*(PID2D1Factory7 value) => value.p;

    /// <summary>
    /// Goes straight to ID2D1Factory1 at the same address, since only these factory levels have
    /// conversions in this wrapper.
    /// </summary>
    public static implicit operator ID2D1Factory1*(PID2D1Factory7 value) => (ID2D1Factory1*)value.p;

    public static implicit operator ID2D1Factory*(PID2D1Factory7 value) => (ID2D1Factory*)value.p;

    public static implicit operator IUnknown*(PID2D1Factory7 value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1Factory7 value) => value.p;
}
