/*
 * Converts one address into the DXGI swap-chain and Direct2D image-source wrappers. It converts
 * each wrapper back to every interface pointer up its chain and prints the results, so every line
 * can be seen to show the same address.
 */
using System;
using TerraFX.Interop.DirectX;
using TerraFX.Interop.Windows;

namespace Wrappers;

/// <summary>
/// Wraps one address in a DXGI and a Direct2D wrapper and prints what each hands back. The
/// wrappers never dereference the address, so any value serves.
/// </summary>
public static unsafe class Program
{
    public static void Main()
    {
        void* address = (void*)0x1000;
        Print("address", address);

        // The wrapper is built from a typed pointer by implicit conversion, and each cast below
        // asks it for one interface further up the chain.
        PIDXGISwapChain4 swapChain = (IDXGISwapChain4*)address;
        Print("IDXGISwapChain4*", (IDXGISwapChain4*)swapChain);
        Print("IDXGISwapChain3*", (IDXGISwapChain3*)swapChain);
        Print("IDXGISwapChain2*", (IDXGISwapChain2*)swapChain);
        Print("IDXGISwapChain1*", (IDXGISwapChain1*)swapChain);
        Print("IDXGISwapChain*", (IDXGISwapChain*)swapChain);
        Print("IDXGIDeviceSubObject*", (IDXGIDeviceSubObject*)swapChain);
        Print("IDXGIObject*", (IDXGIObject*)swapChain);
        Print("IUnknown*", (IUnknown*)swapChain);
        Print("void*", (void*)swapChain);

        PID2D1ImageSourceFromWic imageSource = (ID2D1ImageSourceFromWic*)address;
        Print("ID2D1ImageSourceFromWic*", (ID2D1ImageSourceFromWic*)imageSource);
        Print("ID2D1ImageSource*", (ID2D1ImageSource*)imageSource);
        Print("ID2D1Image*", (ID2D1Image*)imageSource);
        Print("ID2D1Resource*", (ID2D1Resource*)imageSource);
        Print("IUnknown*", (IUnknown*)imageSource);
        Print("void*", (void*)imageSource);
    }

    /// <summary>
    /// Pads the name to 26 characters, left-aligned, and prints the pointer as upper-case hex
    /// through nuint, so 0x1000 shows as 0x1000.
    /// </summary>
    private static void Print(string name, void* pointer) => Console.WriteLine($"{name,-26} 0x{(nuint)pointer:X}");
}
