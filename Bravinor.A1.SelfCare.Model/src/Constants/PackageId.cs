/*
 * Const string package ids; being const, each value is compiled into the code that uses it, so
 * changing one needs those callers rebuilt.
 */
namespace Bravinor.A1.SelfCare.Model.Constants
{
    public class PackageId
    {
        public const string KomboS = "P327";
        public const string KomboSX = "P406";
        public const string KomboM = "P328";
        public const string KomboMX = "P407";
        public const string KomboL = "P329";
        public const string KomboLX = "P408";
        public const string PodjetniNet = "P431";
        public const string PodjetniNetTel = "P432";
        public const string Ultra = "P444";
    }
}
