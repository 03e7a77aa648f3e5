/*
 * Wraps an ID2D1GdiMetafile1 pointer so it converts implicitly to the raw pointer,
 * ID2D1GdiMetafile*, ID2D1Resource*, IUnknown* and void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1GdiMetafile1
{
    private readonly ID2D1GdiMetafile1* p;

    /// <summary>
    /// Builds the wrapper by viewing p's own storage as the struct, which stays correct only while
    /// the struct keeps this single pointer field and adds no others.
    /// </summary>
    public static implicit operator PID2D1GdiMetafile1(ID2D1GdiMetafile1* p) => *(PID2D1GdiMetafile1*)&p;

    public static implicit operator ID2D1GdiMetafile1*(PID2D1GdiMetafile1 value) => value.p;

    public static implicit operator ID2D1GdiMetafile*(PID2D1GdiMetafile1 value) => (ID2D1GdiMetafile*)value.p;

    public static implicit operator ID2D1Resource*(PID2D1GdiMetafile1 value) => (ID2D1Resource*)value.p;

    public static implicit operator IUnknown*(PID2D1GdiMetafile1 value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1GdiMetafile1 value) => value.p;
}
