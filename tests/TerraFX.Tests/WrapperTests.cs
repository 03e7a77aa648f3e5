/*
 * Checks that the DXGI and Direct2D pointer wrappers give back the address they were built from,
 * as each interface pointer up their chains, and give back null when built from null.
 */
using TerraFX.Interop.DirectX;
using TerraFX.Interop.Windows;
using Xunit;

namespace TerraFX.Tests;

public unsafe class WrapperTests
{
    /// <summary>
    /// An arbitrary address. The tests only compare it and never read through it.
    /// </summary>
    private static readonly void* Address = (void*)0x2468;

    [Fact]
    public void DxgiWrapperHandsOnTheSameAddressAsEachBase()
    {
        PIDXGISwapChain4 swapChain = (IDXGISwapChain4*)Address;

        Assert.True((IDXGISwapChain4*)swapChain == Address);
        Assert.True((IDXGISwapChain3*)swapChain == Address);
        Assert.True((IDXGISwapChain2*)swapChain == Address);
        Assert.True((IDXGISwapChain1*)swapChain == Address);
        Assert.True((IDXGISwapChain*)swapChain == Address);
        Assert.True((IDXGIDeviceSubObject*)swapChain == Address);
        Assert.True((IDXGIObject*)swapChain == Address);
        Assert.True((IUnknown*)swapChain == Address);
        Assert.True((void*)swapChain == Address);

        // A wrapper built from null must convert to null at both ends of the chain.
        PIDXGISwapChain4 none = (IDXGISwapChain4*)null;
        Assert.True((IDXGISwapChain4*)none == null);
        Assert.True((IUnknown*)none == null);
    }

    [Fact]
    public void Direct2DWrapperHandsOnTheSameAddressAsEachBase()
    {
        PID2D1ImageSourceFromWic imageSource = (ID2D1ImageSourceFromWic*)Address;

        Assert.True((ID2D1ImageSourceFromWic*)imageSource == Address);
        Assert.True((ID2D1ImageSource*)imageSource == Address);
        Assert.True((ID2D1Image*)imageSource == Address);
        Assert.True((ID2D1Resource*)imageSource == Address);
        Assert.True((IUnknown*)imageSource == Address);
        Assert.True((void*)imageSource == Address);

        PID2D1ImageSourceFromWic none = (ID2D1ImageSourceFromWic*)null;
        Assert.True((ID2D1ImageSourceFromWic*)none == null);
        Assert.True((void*)none == null);
    }
}
