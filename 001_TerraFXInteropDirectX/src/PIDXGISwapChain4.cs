using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using TerraFX.Interop.Windows;
using static TerraFX.Interop.Windows.Windows;

namespace TerraFX.Interop.DirectX;

/// <summary>Provides a pointer to <see cref="IDXGISwapChain4" />, <see cref="IDXGISwapChain3" />, <see cref="IDXGISwapChain2" />, <see cref="IDXGISwapChain1" />, <see cref="IDXGISwapChain" />, <see cref="IDXGIDeviceSubObject" />, <see cref="IDXGIObject" />, <see cref="IUnknown" />, or <see cref="void" />.</summary>
public readonly unsafe ref struct PIDXGISwapChain4
{
    /// <summary>
    /// The struct holds only this pointer, so its layout matches a bare IDXGISwapChain4 pointer;
    /// the inbound cast reinterprets the pointer's own bytes as the struct, which stays valid only
    /// while this is the sole field. Adding any field would make that read run past the pointer
    /// argument. Outbound casts only reinterpret the address, with no QueryInterface call and no
    /// change to the reference count, so they rely on each listed interface being a base of
    /// IDXGISwapChain4 at offset zero. A null pointer converts to null in both directions. Being a
    /// ref struct, a value can't be boxed or stored on the heap.
    /// </summary>
    private readonly IDXGISwapChain4* p;

    /// <summary>Casts a value to a <see cref="PIDXGISwapChain4" />.</summary>
    /// <param name="value">The value to cast.</param>
    public static implicit operator PIDXGISwapChain4(IDXGISwapChain4* value) => *(PIDXGISwapChain4*)&value;

    /// <summary>Casts a value to a <see cref="IDXGISwapChain4" />.</summary>
    /// <param name="value">The value to cast.</param>
    public static implicit operator IDXGISwapChain4*(PIDXGISwapChain4 value) => value.p;

    /// <summary>Casts a value to a <see cref="IDXGISwapChain3" />.</summary>
    /// <param name="value">The value to cast.</param>
    public static implicit operator IDXGISwapChain3*(PIDXGISwapChain4 value) => (IDXGISwapChain3*)value.p;

    /// <summary>Casts a value to a <see cref="IDXGISwapChain2" />.</summary>
    /// <param name="value">The value to cast.</param>
    public static implicit operator IDXGISwapChain2*(PIDXGISwapChain4 value) => (IDXGISwapChain2*)value.p;

    /// <summary>Casts a value to a <see cref="IDXGISwapChain1" />.</summary>
    /// <param name="value">The value to cast.</param>
    public static implicit operator IDXGISwapChain1*(PIDXGISwapChain4 value) => (IDXGISwapChain1*)value.p;

    /// <summary>Casts a value to a <see cref="IDXGISwapChain" />.</summary>
    /// <param name="value">The value to cast.</param>
    public static implicit operator IDXGISwapChain*(PIDXGISwapChain4 value) => (IDXGISwapChain*)value.p;

    /// <summary>Casts a value to a <see cref="IDXGIDeviceSubObject" />.</summary>
    /// <param name="value">The value to cast.</param>
    public static implicit operator IDXGIDeviceSubObject*(PIDXGISwapChain4 value) => (IDXGIDeviceSubObject*)value.p;

    /// <summary>Casts a value to a <see cref="IDXGIObject" />.</summary>
    /// <param name="value">The value to cast.</param>
    public static implicit operator IDXGIObject*(PIDXGISwapChain4 value) => (IDXGIObject*)value.p;

    /// <summary>Casts a value to a <see cref="IUnknown" />.</summary>
    /// <param name="value">The value to cast.</param>
    public static implicit operator IUnknown*(PIDXGISwapChain4 value) => (IUnknown*)value.p;

    /// <summary>Casts a value to a <see cref="void" />.</summary>
    /// <param name="value">The value to cast.</param>
    public static implicit operator void*(PIDXGISwapChain4 value) => (void*)value.p;
}
