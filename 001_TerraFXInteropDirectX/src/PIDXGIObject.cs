/*
 * Wraps an IDXGIObject pointer in a stack-only value. It converts implicitly from the pointer and
 * back to it, IUnknown* or void*, by reinterpreting its one field, without reference counting.
 */
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DXGI_FORMAT;
using static TerraFX.Interop.Windows.Windows;

namespace TerraFX.Interop.DirectX;

public readonly ref struct PIDXGIObject
{
	private unsafe readonly IDXGIObject* p;

	public unsafe static implicit operator PIDXGIObject(IDXGIObject* p)
	{
		return *((PIDXGIObject*)(&p));
	}

	public unsafe static implicit operator IDXGIObject*(PIDXGIObject p)
	{
		return p.p;
	}

	public unsafe static implicit operator IUnknown*(PIDXGIObject p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIObject p)
	{
		return p.p;
	}
}
