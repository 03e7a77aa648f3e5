/*
 * Wraps an ID2D1ImageSourceFromWic pointer and converts implicitly to the raw pointer, along
 * ID2D1ImageSource*, ID2D1Image*, ID2D1Resource* and IUnknown*, and to void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1ImageSourceFromWic
{
    /// <summary>
    /// This is the struct's single pointer field, and the from-pointer operator depends on it being
    /// the whole layout.
    /// </summary>
    private readonly ID2D1ImageSourceFromWic* p;

    public static implicit operator PID2D1ImageSourceFromWic(ID2D1ImageSourceFromWic* p) => *(PID2D1ImageSourceFromWic*)&p;

    public static implicit operator ID2D1ImageSourceFromWic*(PID2D1ImageSourceFromWic value) => value.p;

    /// <summary>
    /// Every upcast below is a bare pointer cast to the same address, so all the interface views
    /// share one object and one reference count.
    /// </summary>
    public static implicit operator ID2D1ImageSource*(PID2D1ImageSourceFromWic value) => (ID2D1ImageSource*)value.p;

    public static implicit operator ID2D1Image*(PID2D1ImageSourceFromWic value) => (ID2D1Image*)value.p;

    public static implicit operator ID2D1Resource*(PID2D1ImageSourceFromWic value) => (ID2D1Resource*)value.p;

    public static implicit operator IUnknown*(PID2D1ImageSourceFromWic value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1ImageSourceFromWic value) => value.p;
}
