namespace LANRITEC.Core.Categories.Transactions
{
    using LANRITEC.Core.Runtime;
    using LANRITEC.Core.Runtime.Command;

    /// <summary>
    /// Base for commands that change categories; it adds nothing beyond passing the command name to
    /// the command base.
    /// </summary>
    public abstract class CategoryTransactionBase : CommandBase
    {
        public CategoryTransactionBase(string cmdName) : base(cmdName)
        {
        }
    }
}
