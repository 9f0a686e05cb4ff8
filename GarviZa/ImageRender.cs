using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

namespace GarviZa
{
  /// <summary>
  /// Renders WPF elements into encoded image streams, either written to a caller's stream or loaded
  /// back as a BitmapImage.
  /// </summary>
  public static class ImageRender
  {
    public static void RenderFrameworkElementToImage(FrameworkElement? element, BitmapEncoder? encoder, Stream? stream, Size? size = null, Brush? background = null)
    {
      if (element is null)
        throw new ArgumentNullException("element", "[NullGuard] element is null.");

      if (encoder is null)
        throw new ArgumentNullException("encoder", "[NullGuard] encoder is null.");

      if (stream is null)
        throw new ArgumentNullException("stream", "[NullGuard] stream is null.");

      // Default background to transparent to preserve alpha
      if (background is null)
        background = Brushes.Transparent;

      // Wrap element in a background 
      var wrapper = new Grid { Background = background, };
      // The element becomes a child of the wrapper, so it must not already have a visual parent
      // when passed in.
      wrapper.Children.Add(element);

      // Force layout with provided size or unconstrained
      var constraintSize = new Size(double.PositiveInfinity, double.PositiveInfinity);
      if (size != null)
        constraintSize = size.Value; // Else WPF stretches element

      // Measure, arrange and update must run in this order, or ActualWidth and ActualHeight stay
      // zero and nothing is drawn.
      wrapper.Measure(constraintSize);
      // The arrange rectangle is the measured desired size, so the output bitmap is exactly as
      // large as the content needs.
      wrapper.Arrange(new Rect(wrapper.DesiredSize));
      wrapper.UpdateLayout();

      // Render to bitmap
      var bmp = new RenderTargetBitmap((int)wrapper.ActualWidth, (int)wrapper.ActualHeight, 96d, 96d, PixelFormats.Pbgra32);
      // Rendering uses 96 DPI, so one device-independent unit maps to one pixel. For example, a
      // 200.7 by 50.2 layout gives a 200 by 50 bitmap, because the cast to int truncates.
      bmp.Render(wrapper);
      wrapper.Children.Remove(element);
      encoder.Frames.Add(BitmapFrame.Create(bmp));
      // The stream is written but not rewound or closed, so callers that read it back must reset
      // its position themselves.
      encoder.Save(stream);
    }

    /// Outputs a transparent PNG-backed BitmapImage from a given `FrameWorkElement`
    public static BitmapImage RenderFrameworkElementToBitmapImage(FrameworkElement? element, Size? size = null)
    {
      if (element is null)
        throw new ArgumentNullException("element", "[NullGuard] element is null.");

      // The stream is handed to BitmapImage as its source and is not disposed here.
      var stream = new MemoryStream();
      ImageRender.RenderFrameworkElementToPng(element, stream, size);

      var image = new BitmapImage();
      image.BeginInit();
      // The stream position is left at the end after the PNG is written, so it is rewound before
      // BitmapImage reads from the stream.
      stream.Position = 0;
      image.StreamSource = stream;
      image.EndInit();

      if (image is null)
        throw new InvalidOperationException("[NullGuard] Return value of method 'System.Windows.Media.Imaging.BitmapImage GarviZa.ImageRender::RenderFrameworkElementToBitmapImage(System.Windows.FrameworkElement,System.Nullable`1<System.Windows.Size>)' is null.");

      return image;
    }

    /// Writes a white background .JPG to a stream from a given `FrameWorkElement`
    public static void RenderFrameworkElementToJpg(FrameworkElement? element, Stream? stream, Size? size = null)
    {
      if (element is null)
        throw new ArgumentNullException("element", "[NullGuard] element is null.");

      if (stream is null)
        throw new ArgumentNullException("stream", "[NullGuard] stream is null.");

      // A white background is used because JPEG has no alpha channel.
      ImageRender.RenderFrameworkElementToImage(element, new JpegBitmapEncoder(), stream, size, Brushes.White);
    }

    /// Writes a transparent .PNG to a stream from a given `FrameWorkElement`
    public static void RenderFrameworkElementToPng(FrameworkElement? element, Stream? stream, Size? size = null)
    {
      if (element is null)
        throw new ArgumentNullException("element", "[NullGuard] element is null.");

      if (stream is null)
        throw new ArgumentNullException("stream", "[NullGuard] stream is null.");

      ImageRender.RenderFrameworkElementToImage(element, new PngBitmapEncoder(), stream, size, null);
    }
  }
}
