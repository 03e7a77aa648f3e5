/*
 * Wraps IDXGIResource and IDXGIResource1 pointers in stack-only values. Their implicit conversions
 * cast the same address down the chain through IDXGIDeviceSubObject, IDXGIObject and IUnknown to
 * void*. Converting in from a raw pointer reinterprets its bits, and no conversion calls AddRef,
 * Release or QueryInterface.
 */
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DXGI_FORMAT;
using static TerraFX.Interop.Windows.Windows;

namespace TerraFX.Interop.DirectX;

public readonly ref struct PIDXGIResource
{
	private unsafe readonly IDXGIResource* p;

	public unsafe static implicit operator PIDXGIResource(IDXGIResource* p)
	{
		return *((PIDXGIResource*)(&p));
	}

	public unsafe static implicit operator IDXGIResource*(PIDXGIResource p)
	{
		return p.p;
	}

	/// <summary>
	/// The resource chain passes through IDXGIDeviceSubObject, so a resource wrapper fits
	/// parameters of that type too.
	/// </summary>
	public unsafe static implicit operator IDXGIDeviceSubObject*(PIDXGIResource p)
	{
		return (IDXGIDeviceSubObject*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIResource p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIResource p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIResource p)
	{
		return p.p;
	}
}

public readonly ref struct PIDXGIResource1
{
	private unsafe readonly IDXGIResource1* p;

	public unsafe static implicit operator PIDXGIResource1(IDXGIResource1* p)
	{
		// The struct must remain one pointer wide for this reinterpretation to read valid bits.
		return *((PIDXGIResource1*)(&p));
	}

	public unsafe static implicit operator IDXGIResource1*(PIDXGIResource1 p)
	{
		return p.p;
	}

	/// <summary>
	/// IDXGIResource1 adds only the IDXGIResource step above the same lower chain.
	/// </summary>
	public unsafe static implicit operator IDXGIResource*(PIDXGIResource1 p)
	{
		return (IDXGIResource*)(p.p);
	}

	public unsafe static implicit operator IDXGIDeviceSubObject*(PIDXGIResource1 p)
	{
		return (IDXGIDeviceSubObject*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIResource1 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIResource1 p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIResource1 p)
	{
		return p.p;
	}
}
