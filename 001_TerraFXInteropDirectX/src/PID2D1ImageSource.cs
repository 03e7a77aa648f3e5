/*
 * Wraps an ID2D1ImageSource pointer with implicit conversions to itself, through ID2D1Image*,
 * ID2D1Resource* and IUnknown*, and to void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1ImageSource
{
    private readonly ID2D1ImageSource* p;

    public static implicit operator PID2D1ImageSource(ID2D1ImageSource* p) => *(PID2D1ImageSource*)&p;

    public static implicit operator ID2D1ImageSource*(PID2D1ImageSource value) => value.p;

    /// <summary>
    /// Lets an image source be passed wherever an image pointer is expected, reusing the address
    /// without any interface query.
    /// </summary>
    public static implicit operator ID2D1Image*(PID2D1ImageSource value) => (ID2D1Image*)value.p;

    public static implicit operator ID2D1Resource*(PID2D1ImageSource value) => (ID2D1Resource*)value.p;

    public static implicit operator IUnknown*(PID2D1ImageSource value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1ImageSource value) => value.p;
}
