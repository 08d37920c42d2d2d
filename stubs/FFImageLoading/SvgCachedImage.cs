// Stand-in for FFImageLoading SvgCachedImage (not served here): a cached image whose source is an SVG file.
using FFImageLoading.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : CachedImage
    {
    }
}
