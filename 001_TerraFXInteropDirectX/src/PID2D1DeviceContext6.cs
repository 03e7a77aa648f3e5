/*
 * Wraps an ID2D1DeviceContext6 pointer and offers implicit conversions to the raw pointer,
 * ID2D1DeviceContext*, ID2D1RenderTarget*, ID2D1Resource*, IUnknown* and void*, letting one value
 * feed any API that takes those.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;

using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1DeviceContext6
{
    private readonly ID2D1DeviceContext6* p;

    public static implicit operator PID2D1DeviceContext6(ID2D1DeviceContext6* p) => *(PID2D1DeviceContext6*)&p;

    public static implicit operator ID2D1DeviceContext6*(PID2D1DeviceContext6 value) => value.p;

    public static implicit operator ID2D1DeviceContext*(PID2D1DeviceContext6 value) => (ID2D1DeviceContext*)value.p;

    /// <summary>
    /// Passing the wrapper to a render-target parameter reuses the same address, because this is a
    /// direct cast with no interface query and no AddRef.
    /// </summary>
    public static implicit operator ID2D1RenderTarget*(PID2D1DeviceContext6 value) => (ID2D1RenderTarget*)value.p;

    public static implicit operator ID2D1Resource*(PID2D1DeviceContext6 value) => (ID2D1Resource*)value.p;

    public static implicit operator IUnknown*(PID2D1DeviceContext6 value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1DeviceContext6 value) => value.p;
}
