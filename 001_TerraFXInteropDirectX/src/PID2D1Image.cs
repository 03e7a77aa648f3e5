/*
 * Wraps an ID2D1Image pointer so it converts implicitly to ID2D1Image*, ID2D1Resource*, IUnknown*
 * or void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1Image
{
    private readonly ID2D1Image* p;

    public static implicit operator PID2D1Image(ID2D1Image* p) => *(PID2D1Image*)&p;

    /// <summary>
    /// Hands back the stored pointer as it is; a default wrapper yields null.
    /// </summary>
    public static implicit operator ID2D1Image*(PID2D1Image value) => value.p;

    public static implicit operator ID2D1Resource*(PID2D1Image value) => (ID2D1Resource*)value.p;

    public static implicit operator IUnknown*(PID2D1Image value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1Image value) => value.p;
}
