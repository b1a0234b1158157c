/*
 * Gender codes held as string constants rather than enum members: "M" and "F".
 */
namespace NORVARIO.SelfCare.App.Enums
{
    public static class GenderEnum
    {
        public const string Male = "M";
        public const string Female = "F";
    }
}
