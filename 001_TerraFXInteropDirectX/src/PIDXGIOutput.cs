/*
 * Provides stack-only wrappers for the DXGI output interfaces IDXGIOutput through IDXGIOutput6,
 * each holding a single pointer. A raw pointer becomes a wrapper by reinterpreting its bits. A
 * wrapper turns back into its own pointer, any lower output level, IDXGIObject, IUnknown or void*
 * through plain casts. Reference counts are never changed, so a wrapper is only valid while the
 * code that owns the pointer keeps it alive.
 */
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DXGI_FORMAT;
using static TerraFX.Interop.Windows.Windows;

namespace TerraFX.Interop.DirectX;

/// <summary>
/// The base output level converts straight to IDXGIObject, so it has no device sub-object
/// conversion, unlike the resource and swap chain wrappers.
/// </summary>
public readonly ref struct PIDXGIOutput
{
	/// <summary>
	/// This must stay the struct's sole field; the conversion from a raw pointer reads exactly one
	/// pointer's worth of memory from the parameter's address.
	/// </summary>
	private unsafe readonly IDXGIOutput* p;

	public unsafe static implicit operator PIDXGIOutput(IDXGIOutput* p)
	{
		// Dereferences the parameter's address as if it held a PIDXGIOutput, which it does bit for
		// bit, since both are one pointer wide.
		return *((PIDXGIOutput*)(&p));
	}

	public unsafe static implicit operator IDXGIOutput*(PIDXGIOutput p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIOutput p)
	{
		// Same address, new static type. There is no QueryInterface call, so the cast relies on
		// the object really being an IDXGIOutput.
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIOutput p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIOutput p)
	{
		return p.p;
	}
}

/// <summary>
/// Adds one level: PIDXGIOutput1 converts to IDXGIOutput1, IDXGIOutput, IDXGIObject, IUnknown and
/// void*.
/// </summary>
public readonly ref struct PIDXGIOutput1
{
	private unsafe readonly IDXGIOutput1* p;

	public unsafe static implicit operator PIDXGIOutput1(IDXGIOutput1* p)
	{
		return *((PIDXGIOutput1*)(&p));
	}

	public unsafe static implicit operator IDXGIOutput1*(PIDXGIOutput1 p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGIOutput*(PIDXGIOutput1 p)
	{
		// Example: passing a PIDXGIOutput1 to a method expecting IDXGIOutput* selects this
		// operator; the callee gets the same address and sees only the IDXGIOutput methods.
		return (IDXGIOutput*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIOutput1 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIOutput1 p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIOutput1 p)
	{
		return p.p;
	}
}

/// <summary>
/// Every lower level is listed explicitly because C# applies at most one user-defined conversion,
/// so PIDXGIOutput2 could not reach IDXGIOutput* by way of PIDXGIOutput1.
/// </summary>
public readonly ref struct PIDXGIOutput2
{
	private unsafe readonly IDXGIOutput2* p;

	public unsafe static implicit operator PIDXGIOutput2(IDXGIOutput2* p)
	{
		return *((PIDXGIOutput2*)(&p));
	}

	public unsafe static implicit operator IDXGIOutput2*(PIDXGIOutput2 p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGIOutput1*(PIDXGIOutput2 p)
	{
		return (IDXGIOutput1*)(p.p);
	}

	public unsafe static implicit operator IDXGIOutput*(PIDXGIOutput2 p)
	{
		return (IDXGIOutput*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIOutput2 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIOutput2 p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIOutput2 p)
	{
		return p.p;
	}
}

public readonly ref struct PIDXGIOutput3
{
	private unsafe readonly IDXGIOutput3* p;

	public unsafe static implicit operator PIDXGIOutput3(IDXGIOutput3* p)
	{
		// A null IDXGIOutput3 pointer yields a wrapper holding null, and every conversion out of
		// it returns null as well.
		return *((PIDXGIOutput3*)(&p));
	}

	public unsafe static implicit operator IDXGIOutput3*(PIDXGIOutput3 p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGIOutput2*(PIDXGIOutput3 p)
	{
		return (IDXGIOutput2*)(p.p);
	}

	public unsafe static implicit operator IDXGIOutput1*(PIDXGIOutput3 p)
	{
		return (IDXGIOutput1*)(p.p);
	}

	public unsafe static implicit operator IDXGIOutput*(PIDXGIOutput3 p)
	{
		return (IDXGIOutput*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIOutput3 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIOutput3 p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIOutput3 p)
	{
		return p.p;
	}
}

/// <summary>
/// Eight outward conversions, one per level from IDXGIOutput4 down to IUnknown, plus void*.
/// </summary>
public readonly ref struct PIDXGIOutput4
{
	private unsafe readonly IDXGIOutput4* p;

	public unsafe static implicit operator PIDXGIOutput4(IDXGIOutput4* p)
	{
		return *((PIDXGIOutput4*)(&p));
	}

	public unsafe static implicit operator IDXGIOutput4*(PIDXGIOutput4 p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGIOutput3*(PIDXGIOutput4 p)
	{
		return (IDXGIOutput3*)(p.p);
	}

	public unsafe static implicit operator IDXGIOutput2*(PIDXGIOutput4 p)
	{
		return (IDXGIOutput2*)(p.p);
	}

	public unsafe static implicit operator IDXGIOutput1*(PIDXGIOutput4 p)
	{
		return (IDXGIOutput1*)(p.p);
	}

	public unsafe static implicit operator IDXGIOutput*(PIDXGIOutput4 p)
	{
		return (IDXGIOutput*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIOutput4 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIOutput4 p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIOutput4 p)
	{
		return p.p;
	}
}

public readonly ref struct PIDXGIOutput5
{
	private unsafe readonly IDXGIOutput5* p;

	public unsafe static implicit operator PIDXGIOutput5(IDXGIOutput5* p)
	{
		return *((PIDXGIOutput5*)(&p));
	}

	public unsafe static implicit operator IDXGIOutput5*(PIDXGIOutput5 p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGIOutput4*(PIDXGIOutput5 p)
	{
		return (IDXGIOutput4*)(p.p);
	}

	public unsafe static implicit operator IDXGIOutput3*(PIDXGIOutput5 p)
	{
		return (IDXGIOutput3*)(p.p);
	}

	public unsafe static implicit operator IDXGIOutput2*(PIDXGIOutput5 p)
	{
		return (IDXGIOutput2*)(p.p);
	}

	public unsafe static implicit operator IDXGIOutput1*(PIDXGIOutput5 p)
	{
		return (IDXGIOutput1*)(p.p);
	}

	public unsafe static implicit operator IDXGIOutput*(PIDXGIOutput5 p)
	{
		return (IDXGIOutput*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIOutput5 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIOutput5 p)
	{
		return (IUnknown*)(p.p);
	}

	/// <summary>
	/// The untyped pointer form keeps the address but drops all interface information.
	/// </summary>
	public unsafe static implicit operator void*(PIDXGIOutput5 p)
	{
		return p.p;
	}
}

/// <summary>
/// Top of the output chain here; a PIDXGIOutput6 converts to any of the nine typed pointers from
/// IDXGIOutput6 to IUnknown.
/// </summary>
public readonly ref struct PIDXGIOutput6
{
	private unsafe readonly IDXGIOutput6* p;

	public unsafe static implicit operator PIDXGIOutput6(IDXGIOutput6* p)
	{
		return *((PIDXGIOutput6*)(&p));
	}

	public unsafe static implicit operator IDXGIOutput6*(PIDXGIOutput6 p)
	{
		return p.p;
	}

	public unsafe static implicit operator IDXGIOutput5*(PIDXGIOutput6 p)
	{
		return (IDXGIOutput5*)(p.p);
	}

	public unsafe static implicit operator IDXGIOutput4*(PIDXGIOutput6 p)
	{
		return (IDXGIOutput4*)(p.p);
	}

	public unsafe static implicit operator IDXGIOutput3*(PIDXGIOutput6 p)
	{
		return (IDXGIOutput3*)(p.p);
	}

	public unsafe static implicit operator IDXGIOutput2*(PIDXGIOutput6 p)
	{
		return (IDXGIOutput2*)(p.p);
	}

	public unsafe static implicit operator IDXGIOutput1*(PIDXGIOutput6 p)
	{
		return (IDXGIOutput1*)(p.p);
	}

	public unsafe static implicit operator IDXGIOutput*(PIDXGIOutput6 p)
	{
		return (IDXGIOutput*)(p.p);
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIOutput6 p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIOutput6 p)
	{
		// Because AddRef is not called, holding the returned IUnknown* keeps the object alive no
		// longer than the original reference does.
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIOutput6 p)
	{
		return p.p;
	}
}
