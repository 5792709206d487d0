/*
 * Selects a console or Windows Forms application for the self-extractor.
 */
namespace Ionic.Zip
{
    public enum SelfExtractorFlavor
    {

        ConsoleApplication,

        WinFormsApplication
    }
}
