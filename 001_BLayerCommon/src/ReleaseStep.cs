/*
 * Holds one release strategy of a release group with its eight release codes. Strategy and group
 * are trimmed at construction, and only the first code is exposed.
 */
namespace BLayerCommon
{
    /// <summary>One release strategy of a release group (T16FS) with its release codes.</summary>
    public class ReleaseStep
    {
        readonly string[] codes;

        public ReleaseStep(string strategy, string group, string code1, string code2, string code3, string code4,
            string code5, string code6, string code7, string code8)
        {
            ReleaseStrategy = strategy.Trim();
            ReleaseGroup = group.Trim();
            codes = new[] { code1, code2, code3, code4, code5, code6, code7, code8 };
        }

        public string ReleaseStrategy { get; private set; }
        public string ReleaseGroup { get; private set; }

        public string ReleaseCode1
        {
            // The code is trimmed on each read, not when stored.
            get { return codes[0].Trim(); }
        }
    }
}
