/*
 * Const string ids for TV program sets; being const, each value is compiled into the code that
 * uses it, so changing one needs those callers rebuilt.
 */
namespace Bravinor.A1.SelfCare.Model.Constants
{
    public class TvProgramSetId
    {
        public const string OsnovniS = "O3267";
        public const string OsnovniM = "O3269";
        public const string OsnovniL = "O3271";
        public const string MixS = "O3227";
        public const string MixM = "O3229";
        public const string MixL = "O3231";
        public const string HBOGO = "O3273";
        public const string HBO = "O3251";
        public const string HBOPremium = "O3249";
        public const string DeezerIndividual = "O3470";
    }
}
