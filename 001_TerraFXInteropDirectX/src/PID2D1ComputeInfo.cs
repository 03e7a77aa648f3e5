/*
 * Carries an ID2D1ComputeInfo pointer as a ref struct that converts implicitly to itself,
 * ID2D1RenderInfo*, IUnknown* and void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1ComputeInfo
{
    private readonly ID2D1ComputeInfo* p;

    public static implicit operator PID2D1ComputeInfo(ID2D1ComputeInfo* p) => *(PID2D1ComputeInfo*)&p;

    public static implicit operator ID2D1ComputeInfo*(PID2D1ComputeInfo value) => value.p;

    /// <summary>
    /// The same address is reinterpreted as the base interface; nothing is queried and the
    /// reference count is untouched.
    /// </summary>
    public static implicit operator ID2D1RenderInfo*(PID2D1ComputeInfo value) => (ID2D1RenderInfo*)value.p;

    public static implicit operator IUnknown*(PID2D1ComputeInfo value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1ComputeInfo value) => value.p;
}
