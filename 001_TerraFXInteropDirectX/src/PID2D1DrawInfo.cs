/*
 * Lets an ID2D1DrawInfo pointer flow as a stack-only wrapper that converts to ID2D1DrawInfo*,
 * ID2D1RenderInfo*, IUnknown* or void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1DrawInfo
{
    private readonly ID2D1DrawInfo* p;

    /// <summary>
    /// Null stays null: the operator only copies bits and never inspects the pointer.
    /// </summary>
    public static implicit operator PID2D1DrawInfo(ID2D1DrawInfo* p) => *(PID2D1DrawInfo*)&p;

    public static implicit operator ID2D1DrawInfo*(PID2D1DrawInfo value) => value.p;

    public static implicit operator ID2D1RenderInfo*(PID2D1DrawInfo value) => (ID2D1RenderInfo*)value.p;

    public static implicit operator IUnknown*(PID2D1DrawInfo value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1DrawInfo value) => value.p;
}
