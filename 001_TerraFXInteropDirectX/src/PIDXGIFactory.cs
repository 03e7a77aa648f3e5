/*
 * Gives each DXGI factory interface level, from IDXGIFactory up to IDXGIFactory7, a stack-only
 * wrapper that holds one interface pointer. A raw pointer converts into the wrapper implicitly.
 * The wrapper converts back to its own pointer type, to every earlier factory level, and to
 * IDXGIObject, IUnknown and void*, so one value can go to any parameter typed as a base. Every
 * conversion copies or casts the same address, and none calls AddRef, Release or QueryInterface,
 * so lifetime stays with whoever obtained the pointer.
 */
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DXGI_FORMAT;
using static TerraFX.Interop.Windows.Windows;

namespace TerraFX.Interop.DirectX;

/// <summary>
/// Being a readonly ref struct, it lives only on the stack and cannot be boxed or kept in a class
/// field, so a copy of the borrowed pointer cannot be stashed on the heap.
/// </summary>
public readonly ref struct PIDXGIFactory
{
	/// <summary>
	/// This is the only field; the pointer-reinterpreting conversion below depends on the struct
	/// being exactly this one pointer in size and layout.
	/// </summary>
	private unsafe readonly IDXGIFactory* p;

	public unsafe static implicit operator PIDXGIFactory(IDXGIFactory* p)
	{
		// Takes the address of the parameter, views it as a PIDXGIFactory and copies it out, so
		// the wrapper ends up with the same bits as the pointer. A null pointer gives a wrapper
		// whose field is null, since no check is made.
		return *((PIDXGIFactory*)(&p));
	}

	public unsafe static implicit operator IDXGIFactory*(PIDXGIFactory p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIFactory p)
	{
		// A plain cast returns the same address typed as IDXGIObject. This works because a COM
		// interface derived from another starts its vtable with the base's methods, so no
		// QueryInterface round trip is needed.
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIFactory p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIFactory p)
	{
		return p.p;
	}
}

/// <summary>
/// Same pattern one level up: besides its own pointer type, it converts to IDXGIFactory,
/// IDXGIObject, IUnknown and void*.
/// </summary>
public readonly ref struct PIDXGIFactory1
{
	private unsafe readonly IDXGIFactory1* p;

	public unsafe static implicit operator PIDXGIFactory1(IDXGIFactory1* p)
	{
		return *((PIDXGIFactory1*)(&p));
	}

	public unsafe static implicit operator IDXGIFactory1*(PIDXGIFactory1 p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGIFactory*(PIDXGIFactory1 p)
	{
		// Example: a PIDXGIFactory1 passed where an IDXGIFactory* is expected goes through this
		// operator, and the callee receives the identical address.
		return (IDXGIFactory*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIFactory1 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIFactory1 p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIFactory1 p)
	{
		return p.p;
	}
}

/// <summary>
/// Each newer level repeats the whole chain of downward conversions rather than going through the
/// previous wrapper, because C# applies at most one user-defined conversion in an implicit
/// conversion.
/// </summary>
public readonly ref struct PIDXGIFactory2
{
	private unsafe readonly IDXGIFactory2* p;

	public unsafe static implicit operator PIDXGIFactory2(IDXGIFactory2* p)
	{
		return *((PIDXGIFactory2*)(&p));
	}

	public unsafe static implicit operator IDXGIFactory2*(PIDXGIFactory2 p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGIFactory1*(PIDXGIFactory2 p)
	{
		return (IDXGIFactory1*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory*(PIDXGIFactory2 p)
	{
		return (IDXGIFactory*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIFactory2 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIFactory2 p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIFactory2 p)
	{
		return p.p;
	}
}

public readonly ref struct PIDXGIFactory3
{
	private unsafe readonly IDXGIFactory3* p;

	public unsafe static implicit operator PIDXGIFactory3(IDXGIFactory3* p)
	{
		// Nothing here checks that the object actually implements IDXGIFactory3; whatever pointer
		// is given is taken as one.
		return *((PIDXGIFactory3*)(&p));
	}

	public unsafe static implicit operator IDXGIFactory3*(PIDXGIFactory3 p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGIFactory2*(PIDXGIFactory3 p)
	{
		return (IDXGIFactory2*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory1*(PIDXGIFactory3 p)
	{
		return (IDXGIFactory1*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory*(PIDXGIFactory3 p)
	{
		return (IDXGIFactory*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIFactory3 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIFactory3 p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIFactory3 p)
	{
		return p.p;
	}
}

/// <summary>
/// PIDXGIFactory4 exposes eight outward conversions: itself, IDXGIFactory3, IDXGIFactory2,
/// IDXGIFactory1, IDXGIFactory, IDXGIObject, IUnknown and void*.
/// </summary>
public readonly ref struct PIDXGIFactory4
{
	private unsafe readonly IDXGIFactory4* p;

	public unsafe static implicit operator PIDXGIFactory4(IDXGIFactory4* p)
	{
		return *((PIDXGIFactory4*)(&p));
	}

	public unsafe static implicit operator IDXGIFactory4*(PIDXGIFactory4 p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGIFactory3*(PIDXGIFactory4 p)
	{
		return (IDXGIFactory3*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory2*(PIDXGIFactory4 p)
	{
		return (IDXGIFactory2*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory1*(PIDXGIFactory4 p)
	{
		return (IDXGIFactory1*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory*(PIDXGIFactory4 p)
	{
		return (IDXGIFactory*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIFactory4 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIFactory4 p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIFactory4 p)
	{
		return p.p;
	}
}

public readonly ref struct PIDXGIFactory5
{
	private unsafe readonly IDXGIFactory5* p;

	public unsafe static implicit operator PIDXGIFactory5(IDXGIFactory5* p)
	{
		return *((PIDXGIFactory5*)(&p));
	}

	public unsafe static implicit operator IDXGIFactory5*(PIDXGIFactory5 p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGIFactory4*(PIDXGIFactory5 p)
	{
		// The cast to a lower level keeps the same object; calling through the result reaches only
		// the methods that level declares.
		return (IDXGIFactory4*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory3*(PIDXGIFactory5 p)
	{
		return (IDXGIFactory3*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory2*(PIDXGIFactory5 p)
	{
		return (IDXGIFactory2*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory1*(PIDXGIFactory5 p)
	{
		return (IDXGIFactory1*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory*(PIDXGIFactory5 p)
	{
		return (IDXGIFactory*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIFactory5 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIFactory5 p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIFactory5 p)
	{
		return p.p;
	}
}

public readonly ref struct PIDXGIFactory6
{
	private unsafe readonly IDXGIFactory6* p;

	public unsafe static implicit operator PIDXGIFactory6(IDXGIFactory6* p)
	{
		return *((PIDXGIFactory6*)(&p));
	}

	public unsafe static implicit operator IDXGIFactory6*(PIDXGIFactory6 p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGIFactory5*(PIDXGIFactory6 p)
	{
		return (IDXGIFactory5*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory4*(PIDXGIFactory6 p)
	{
		return (IDXGIFactory4*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory3*(PIDXGIFactory6 p)
	{
		return (IDXGIFactory3*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory2*(PIDXGIFactory6 p)
	{
		return (IDXGIFactory2*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory1*(PIDXGIFactory6 p)
	{
		return (IDXGIFactory1*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory*(PIDXGIFactory6 p)
	{
		return (IDXGIFactory*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIFactory6 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIFactory6 p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIFactory6 p)
	{
		return p.p;
	}
}

/// <summary>
/// IDXGIFactory7 is the top of the chain here, with eleven outward conversions down to void*.
/// </summary>
public readonly ref struct PIDXGIFactory7
{
	private unsafe readonly IDXGIFactory7* p;

	public unsafe static implicit operator PIDXGIFactory7(IDXGIFactory7* p)
	{
		return *((PIDXGIFactory7*)(&p));
	}

	public unsafe static implicit operator IDXGIFactory7*(PIDXGIFactory7 p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGIFactory6*(PIDXGIFactory7 p)
	{
		return (IDXGIFactory6*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory5*(PIDXGIFactory7 p)
	{
		return (IDXGIFactory5*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory4*(PIDXGIFactory7 p)
	{
		return (IDXGIFactory4*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory3*(PIDXGIFactory7 p)
	{
		return (IDXGIFactory3*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory2*(PIDXGIFactory7 p)
	{
		return (IDXGIFactory2*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory1*(PIDXGIFactory7 p)
	{
		return (IDXGIFactory1*)(p.p);
	}

	public unsafe static implicit operator IDXGIFactory*(PIDXGIFactory7 p)
	{
		return (IDXGIFactory*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIFactory7 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIFactory7 p)
	{
		// Any API typed on IUnknown* can take the wrapper directly through this conversion.
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIFactory7 p)
	{
		// The void* form drops the type entirely, and nothing stops it from being reinterpreted as
		// an unrelated interface later.
		return p.p;
	}
}
