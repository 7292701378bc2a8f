/*
 * Stand-in for the controls toolkit's format annotation. MVC's metadata reads it as the
 * DisplayFormatAttribute it derives from, so display templates show NullDisplayText for a null
 * value.
 */
using System.ComponentModel.DataAnnotations;

namespace MVCControlsToolkit.DataAnnotations
{
    public class FormatAttribute : DisplayFormatAttribute
    {
    }
}
