using System;

namespace Welririx.Billing
{
    /// <summary>
    /// The condition of the Winter Average Run task: the codes of the
    /// accounts that the run takes, and the counts of the run.
    /// </summary>
    [Serializable]
    public class WinterAverageRunTaskCondition
    {
        /// <summary>
        /// XmlSerializer writes this class into the applet's TaskConfig, so properties need public
        /// getters and setters, and a parameterless constructor must remain.
        /// </summary>
        public string BillingCycle { get; set; }
        public string Group { get; set; }
        public string SubGroup { get; set; }
        public string AccountArea { get; set; }
        public string AccountClass { get; set; }
        public int WinterAverageRunKey { get; set; }
        public int NumberOfCalculatedAccounts { get; set; }
        public int NumberOfExceptionAccounts { get; set; }
        public int NumberOfProcessedAccounts { get; set; }
        public bool IsProcessing { get; set; }
    }
}
