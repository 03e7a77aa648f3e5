/*
 * Gives IDXGISurface, IDXGISurface1 and IDXGISurface2 stack-only wrappers around one pointer each.
 * A raw pointer converts in by having its bits reinterpreted as the struct. Each wrapper converts
 * out by plain casts to its own level, the lower surface levels, IDXGIDeviceSubObject,
 * IDXGIObject, IUnknown and void*. Ownership stays with the caller because no reference counting
 * is done.
 */
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DXGI_FORMAT;
using static TerraFX.Interop.Windows.Windows;

namespace TerraFX.Interop.DirectX;

/// <summary>
/// There is no conversion to IDXGIResource*, even though both chains share IDXGIDeviceSubObject;
/// moving across to a sibling interface needs a query on the object, not a cast.
/// </summary>
public readonly ref struct PIDXGISurface
{
	private unsafe readonly IDXGISurface* p;

	public unsafe static implicit operator PIDXGISurface(IDXGISurface* p)
	{
		return *((PIDXGISurface*)(&p));
	}

	public unsafe static implicit operator IDXGISurface*(PIDXGISurface p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGIDeviceSubObject*(PIDXGISurface p)
	{
		return (IDXGIDeviceSubObject*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGISurface p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGISurface p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGISurface p)
	{
		return p.p;
	}
}

public readonly ref struct PIDXGISurface1
{
	private unsafe readonly IDXGISurface1* p;

	public unsafe static implicit operator PIDXGISurface1(IDXGISurface1* p)
	{
		// Like the other wrappers, this trusts the caller that the pointer is an IDXGISurface1; a
		// wrong type is not detected.
		return *((PIDXGISurface1*)(&p));
	}

	public unsafe static implicit operator IDXGISurface1*(PIDXGISurface1 p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGISurface*(PIDXGISurface1 p)
	{
		return (IDXGISurface*)(p.p);
	}

	public unsafe static implicit operator IDXGIDeviceSubObject*(PIDXGISurface1 p)
	{
		return (IDXGIDeviceSubObject*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGISurface1 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGISurface1 p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGISurface1 p)
	{
		return p.p;
	}
}

public readonly ref struct PIDXGISurface2
{
	private unsafe readonly IDXGISurface2* p;

	public unsafe static implicit operator PIDXGISurface2(IDXGISurface2* p)
	{
		return *((PIDXGISurface2*)(&p));
	}

	public unsafe static implicit operator IDXGISurface2*(PIDXGISurface2 p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGISurface1*(PIDXGISurface2 p)
	{
		// Example: a PIDXGISurface2 given to a method taking IDXGISurface1* uses this cast, and
		// the address is unchanged.
		return (IDXGISurface1*)(p.p);
	}

	public unsafe static implicit operator IDXGISurface*(PIDXGISurface2 p)
	{
		return (IDXGISurface*)(p.p);
	}

	public unsafe static implicit operator IDXGIDeviceSubObject*(PIDXGISurface2 p)
	{
		return (IDXGIDeviceSubObject*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGISurface2 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGISurface2 p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGISurface2 p)
	{
		return p.p;
	}
}
