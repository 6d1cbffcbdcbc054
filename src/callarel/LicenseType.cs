/*
 * Enumerates license states as integers: NotYetActivated is set to 0, so Evaluation is 1 and each
 * later member counts up to Academic at 6.
 */
using System.Windows.Forms;

namespace callarel
{
    public enum LicenseType
    {
        LicenseType_NotYetActivated = 0,
        LicenseType_Evaluation,
        LicenseType_Commercial,
        LicenseType_Commercial_Subscription,
        LicenseType_Commercial_SubscriptionMonthly,
        LicenseType_EvaluationExpired,
        LicenseType_Academic
    };
}
