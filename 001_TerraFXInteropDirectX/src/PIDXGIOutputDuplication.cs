/*
 * Wraps an IDXGIOutputDuplication pointer in a stack-only value. Its conversions reinterpret or
 * cast the same address to IDXGIObject, IUnknown or void*, and they leave reference counting to
 * the pointer's owner.
 */
using TerraFX.Interop.Windows;
using static TerraFX.Interop.DirectX.DXGI_FORMAT;
using static TerraFX.Interop.Windows.Windows;

namespace TerraFX.Interop.DirectX;

public readonly ref struct PIDXGIOutputDuplication
{
	private unsafe readonly IDXGIOutputDuplication* p;

	public unsafe static implicit operator PIDXGIOutputDuplication(IDXGIOutputDuplication* p)
	{
		return *((PIDXGIOutputDuplication*)(&p));
	}

	public unsafe static implicit operator IDXGIOutputDuplication*(PIDXGIOutputDuplication p)
	{
		return p.p;
	}

	/// <summary>
	/// The chain goes straight to IDXGIObject, with no device sub-object step.
	/// </summary>
	public unsafe static implicit operator IDXGIObject*(PIDXGIOutputDuplication p)
	{
		return (IDXGIObject*)(p.p);
	}

	public unsafe static implicit operator IUnknown*(PIDXGIOutputDuplication p)
	{
		return (IUnknown*)(p.p);
	}

	public unsafe static implicit operator void*(PIDXGIOutputDuplication p)
	{
		return p.p;
	}
}
