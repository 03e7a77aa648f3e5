/*
 * Wraps an ID2D1GeometrySink pointer and converts implicitly to it, to
 * ID2D1SimplifiedGeometrySink*, IUnknown* and void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1GeometrySink
{
    private readonly ID2D1GeometrySink* p;

    public static implicit operator PID2D1GeometrySink(ID2D1GeometrySink* p) => *(PID2D1GeometrySink*)&p;

    public static implicit operator ID2D1GeometrySink*(PID2D1GeometrySink value) => value.p;

    /// <summary>
    /// Views the same address as the simplified sink, so code written against that narrower
    /// interface accepts a full sink.
    /// </summary>
    public static implicit operator ID2D1SimplifiedGeometrySink*(PID2D1GeometrySink value) => (ID2D1SimplifiedGeometrySink*)value.p;

    public static implicit operator IUnknown*(PID2D1GeometrySink value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1GeometrySink value) => value.p;
}
