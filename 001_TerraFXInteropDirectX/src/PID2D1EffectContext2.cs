/*
 * Carries an ID2D1EffectContext2 pointer as a ref struct that converts implicitly to itself,
 * ID2D1EffectContext*, IUnknown* and void*.
 */
using System.Runtime.CompilerServices;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DirectX;

namespace TerraFX.Interop.DirectX;

public readonly unsafe ref struct PID2D1EffectContext2
{
    private readonly ID2D1EffectContext2* p;

    public static implicit operator PID2D1EffectContext2(ID2D1EffectContext2* p) => *(PID2D1EffectContext2*)&p;

    public static implicit operator ID2D1EffectContext2*(PID2D1EffectContext2 value) => value.p;

    /// <summary>
    /// There is no ID2D1Resource* conversion in this wrapper, so the chain goes from
    /// ID2D1EffectContext directly to IUnknown.
    /// </summary>
    public static implicit operator ID2D1EffectContext*(PID2D1EffectContext2 value) => (ID2D1EffectContext*)value.p;

    public static implicit operator IUnknown*(PID2D1EffectContext2 value) => (IUnknown*)value.p;

    public static implicit operator void*(PID2D1EffectContext2 value) => value.p;
}
