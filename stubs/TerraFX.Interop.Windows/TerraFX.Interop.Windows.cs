// Stand-in for the NuGet package TerraFX.Interop.Windows, which no registry here serves.
// It holds only the names the pointer wrappers use: the interface structs (empty, since the
// wrappers never call a member), the enum DXGI_FORMAT and the two static classes they import.

namespace TerraFX.Interop.Windows
{
    public partial struct IUnknown { }

    public static partial class Windows { }
}

namespace TerraFX.Interop.DirectX
{
    /// <summary>
    /// DXGI_FORMAT has no members in this stub, unlike the real package, where it names the DXGI
    /// formats. The interface structs here are likewise empty, unlike the package's, which carry
    /// the COM vtable pointer and their methods.
    /// </summary>
    public enum DXGI_FORMAT { }

    public static partial class DirectX { }

    public partial struct ID2D1BlendTransform { }
    public partial struct ID2D1BorderTransform { }
    public partial struct ID2D1BoundsAdjustmentTransform { }
    public partial struct ID2D1Brush { }
    public partial struct ID2D1ColorContext { }
    public partial struct ID2D1ColorContext1 { }
    public partial struct ID2D1CommandList { }
    public partial struct ID2D1CommandSink { }
    public partial struct ID2D1CommandSink1 { }
    public partial struct ID2D1CommandSink2 { }
    public partial struct ID2D1CommandSink3 { }
    public partial struct ID2D1CommandSink4 { }
    public partial struct ID2D1CommandSink5 { }
    public partial struct ID2D1ComputeInfo { }
    public partial struct ID2D1ConcreteTransform { }
    public partial struct ID2D1Device { }
    public partial struct ID2D1Device6 { }
    public partial struct ID2D1DeviceContext { }
    public partial struct ID2D1DeviceContext6 { }
    public partial struct ID2D1DrawInfo { }
    public partial struct ID2D1DrawingStateBlock { }
    public partial struct ID2D1DrawingStateBlock1 { }
    public partial struct ID2D1Effect { }
    public partial struct ID2D1EffectContext { }
    public partial struct ID2D1EffectContext2 { }
    public partial struct ID2D1EllipseGeometry { }
    public partial struct ID2D1Factory { }
    public partial struct ID2D1Factory1 { }
    public partial struct ID2D1Factory7 { }
    public partial struct ID2D1GdiInteropRenderTarget { }
    public partial struct ID2D1GdiMetafile { }
    public partial struct ID2D1GdiMetafile1 { }
    public partial struct ID2D1Geometry { }
    public partial struct ID2D1GeometryGroup { }
    public partial struct ID2D1GeometryRealization { }
    public partial struct ID2D1GeometrySink { }
    public partial struct ID2D1GradientMesh { }
    public partial struct ID2D1GradientStopCollection { }
    public partial struct ID2D1GradientStopCollection1 { }
    public partial struct ID2D1Image { }
    public partial struct ID2D1ImageBrush { }
    public partial struct ID2D1ImageSource { }
    public partial struct ID2D1ImageSourceFromWic { }
    public partial struct ID2D1Ink { }
    public partial struct ID2D1InkStyle { }
    public partial struct ID2D1Layer { }
    public partial struct ID2D1LinearGradientBrush { }
    public partial struct ID2D1Properties { }
    public partial struct ID2D1RenderInfo { }
    public partial struct ID2D1RenderTarget { }
    public partial struct ID2D1Resource { }
    public partial struct ID2D1SimplifiedGeometrySink { }
    public partial struct ID2D1TransformNode { }
    public partial struct IDXGIDeviceSubObject { }
    public partial struct IDXGIFactory { }
    public partial struct IDXGIFactory1 { }
    public partial struct IDXGIFactory2 { }
    public partial struct IDXGIFactory3 { }
    public partial struct IDXGIFactory4 { }
    public partial struct IDXGIFactory5 { }
    public partial struct IDXGIFactory6 { }
    public partial struct IDXGIFactory7 { }
    public partial struct IDXGIObject { }
    public partial struct IDXGIOutput { }
    public partial struct IDXGIOutput1 { }
    public partial struct IDXGIOutput2 { }
    public partial struct IDXGIOutput3 { }
    public partial struct IDXGIOutput4 { }
    public partial struct IDXGIOutput5 { }
    public partial struct IDXGIOutput6 { }
    public partial struct IDXGIOutputDuplication { }
    public partial struct IDXGIResource { }
    public partial struct IDXGIResource1 { }
    public partial struct IDXGISurface { }
    public partial struct IDXGISurface1 { }
    public partial struct IDXGISurface2 { }
    public partial struct IDXGISwapChain { }
    public partial struct IDXGISwapChain1 { }
    public partial struct IDXGISwapChain2 { }
    public partial struct IDXGISwapChain3 { }
    public partial struct IDXGISwapChain4 { }
}
