/*
 * Wraps a raw IDXGIDeviceSubObject pointer in a stack-only value. The value converts implicitly to
 * and from that pointer, and up to its IDXGIObject, IUnknown and untyped forms, without touching
 * reference counts.
 */
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DXGI_FORMAT;
using static TerraFX.Interop.Windows.Windows;

namespace TerraFX.Interop.DirectX;

public readonly ref struct PIDXGIDeviceSubObject
{
	private unsafe readonly IDXGIDeviceSubObject* p;

	public unsafe static implicit operator PIDXGIDeviceSubObject(IDXGIDeviceSubObject* p)
	{
		// Reads the pointer's bits as the one-field struct.
		return *((PIDXGIDeviceSubObject*)(&p));
	}

	public unsafe static implicit operator IDXGIDeviceSubObject*(PIDXGIDeviceSubObject p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIDeviceSubObject p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIDeviceSubObject p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIDeviceSubObject p)
	{
		return p.p;
	}
}
