// Stand-in for the ScreenshotCreator plug-in: UseSpray names its namespace and uses nothing from it.
// A referenced namespace exists only through a type in it, hence the one empty class.
namespace DarkArtsStudios.ScreenshotCreator
{
    internal static class ScreenshotCreator
    {
    }
}
