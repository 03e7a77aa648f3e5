/*
 * Wraps the swap chain interfaces IDXGISwapChain through IDXGISwapChain3 in readonly ref structs
 * that each hold one pointer. A raw pointer becomes a wrapper by having its bits read as the
 * struct. The wrapper turns back into its own type, any lower swap chain level,
 * IDXGIDeviceSubObject, IDXGIObject, IUnknown or void* through casts of the same address. None of
 * the conversions touch reference counts, so each wrapper borrows the pointer for as long as its
 * owner keeps it.
 */
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DXGI_FORMAT;
using static TerraFX.Interop.Windows.Windows;

namespace TerraFX.Interop.DirectX;

/// <summary>
/// As a ref struct, the wrapper cannot be boxed or stored in a class field, so it is held only in
/// locals, parameters and other ref structs.
/// </summary>
public readonly ref struct PIDXGISwapChain
{
	private unsafe readonly IDXGISwapChain* p;

	public unsafe static implicit operator PIDXGISwapChain(IDXGISwapChain* p)
	{
		// A null swap chain pointer is carried through unchanged; nothing validates it here.
		return *((PIDXGISwapChain*)(&p));
	}

	public unsafe static implicit operator IDXGISwapChain*(PIDXGISwapChain p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGIDeviceSubObject*(PIDXGISwapChain p)
	{
		// The cast needs no adjustment because the swap chain interface begins its vtable with the
		// device sub-object's methods.
		return (IDXGIDeviceSubObject*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGISwapChain p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGISwapChain p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGISwapChain p)
	{
		return p.p;
	}
}

public readonly ref struct PIDXGISwapChain1
{
	private unsafe readonly IDXGISwapChain1* p;

	public unsafe static implicit operator PIDXGISwapChain1(IDXGISwapChain1* p)
	{
		return *((PIDXGISwapChain1*)(&p));
	}

	public unsafe static implicit operator IDXGISwapChain1*(PIDXGISwapChain1 p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGISwapChain*(PIDXGISwapChain1 p)
	{
		return (IDXGISwapChain*)(p.p);
	}

	public unsafe static implicit operator IDXGIDeviceSubObject*(PIDXGISwapChain1 p)
	{
		return (IDXGIDeviceSubObject*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGISwapChain1 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGISwapChain1 p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGISwapChain1 p)
	{
		return p.p;
	}
}

public readonly ref struct PIDXGISwapChain2
{
	private unsafe readonly IDXGISwapChain2* p;

	public unsafe static implicit operator PIDXGISwapChain2(IDXGISwapChain2* p)
	{
		return *((PIDXGISwapChain2*)(&p));
	}

	public unsafe static implicit operator IDXGISwapChain2*(PIDXGISwapChain2 p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGISwapChain1*(PIDXGISwapChain2 p)
	{
		return (IDXGISwapChain1*)(p.p);
	}

	public unsafe static implicit operator IDXGISwapChain*(PIDXGISwapChain2 p)
	{
		return (IDXGISwapChain*)(p.p);
	}

	public unsafe static implicit operator IDXGIDeviceSubObject*(PIDXGISwapChain2 p)
	{
		return (IDXGIDeviceSubObject*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGISwapChain2 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGISwapChain2 p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGISwapChain2 p)
	{
		return p.p;
	}
}

/// <summary>
/// Top of this chain, with eight outward conversions from IDXGISwapChain3 down to void*.
/// </summary>
public readonly ref struct PIDXGISwapChain3
{
	private unsafe readonly IDXGISwapChain3* p;

	public unsafe static implicit operator PIDXGISwapChain3(IDXGISwapChain3* p)
	{
		return *((PIDXGISwapChain3*)(&p));
	}

	public unsafe static implicit operator IDXGISwapChain3*(PIDXGISwapChain3 p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGISwapChain2*(PIDXGISwapChain3 p)
	{
		return (IDXGISwapChain2*)(p.p);
	}

	public unsafe static implicit operator IDXGISwapChain1*(PIDXGISwapChain3 p)
	{
		// Each level is cast directly, since C# will not chain through the PIDXGISwapChain2 or
		// PIDXGISwapChain1 wrappers.
		return (IDXGISwapChain1*)(p.p);
	}

	public unsafe static implicit operator IDXGISwapChain*(PIDXGISwapChain3 p)
	{
		return (IDXGISwapChain*)(p.p);
	}

	public unsafe static implicit operator IDXGIDeviceSubObject*(PIDXGISwapChain3 p)
	{
		return (IDXGIDeviceSubObject*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGISwapChain3 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGISwapChain3 p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGISwapChain3 p)
	{
		// The void* form is the only one that loses the interface type entirely.
		return p.p;
	}
}
