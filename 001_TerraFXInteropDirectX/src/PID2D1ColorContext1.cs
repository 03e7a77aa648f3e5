/*
 * Wraps an ID2D1ColorContext1 pointer with implicit conversions to the raw pointer and along its
 * base chain of ID2D1ColorContext, ID2D1Resource and IUnknown, and finally to void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1ColorContext1
{
    private readonly ID2D1ColorContext1* p;

    /// <summary>
    /// Reads the pointer's own bytes as the struct, so the wrapper carries the same address, null
    /// included, without calling into the object.
    /// </summary>
    public static implicit operator PID2D1ColorContext1(ID2D1ColorContext1* p) => *(PID2D1ColorContext1*)&p;

    public static implicit operator ID2D1ColorContext1*(PID2D1ColorContext1 value) => value.p;

    public static implicit operator ID2D1ColorContext*(PID2D1ColorContext1 value) => (ID2D1ColorContext*)value.p;

    public static implicit operator ID2D1Resource*(PID2D1ColorContext1 value) => (ID2D1Resource*)value.p;

    public static implicit operator IUnknown*(PID2D1ColorContext1 value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1ColorContext1 value) => value.p;
}
