/*
 * Groups keyboard settings under AppSettings.Keyboard; it declares no properties.
 */
namespace UL.Settings;

public class KeyboardSettings
{
   
}
