/*
 * Names three image formats numbered from one, so a default zero value matches none of them.
 */
namespace LANRITEC.GUI.Controls
{
    public enum ImageFileType
    {
        bmp = 1,
        jpg = 2,
        emf = 3
    }

}
