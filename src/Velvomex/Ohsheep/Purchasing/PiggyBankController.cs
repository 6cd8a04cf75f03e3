/*
 * A settable flag for whether the piggy bank accepts interaction.
 */
namespace Velvomex.Ohsheep.Purchasing
{
    public class PiggyBankController
    {
        public bool IsPiggyBankInteractable { get; set; }
    }
}
