/*
 * Wraps an ID2D1DrawingStateBlock1 pointer with implicit conversions to itself and to
 * ID2D1DrawingStateBlock*, ID2D1Resource*, IUnknown* and void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1DrawingStateBlock1
{
    /// <summary>
    /// The struct declares no constructor, so this readonly field is set only through the
    /// reinterpreting conversion operator, and a default instance holds null.
    /// </summary>
    private readonly ID2D1DrawingStateBlock1* p;

    public static implicit operator PID2D1DrawingStateBlock1(ID2D1DrawingStateBlock1* p) => *(PID2D1DrawingStateBlock1*)&p;

    public static implicit operator ID2D1DrawingStateBlock1*(PID2D1DrawingStateBlock1 value) => value.p;

    public static implicit operator ID2D1DrawingStateBlock*(PID2D1DrawingStateBlock1 value) => (ID2D1DrawingStateBlock*)value.p;

    public static implicit operator ID2D1Resource*(PID2D1DrawingStateBlock1 value) => (ID2D1Resource*)value.p;

    public static implicit operator IUnknown*(PID2D1DrawingStateBlock1 value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1DrawingStateBlock1 value) => value.p;
}
