using System.Collections.Generic;
using CommonObjects;

namespace M4
{
    /// <summary>
    /// Something expert advisors are applied to, e.g. a chart or the consensus report.
    /// </summary>
    public interface IExpertAdvisorClient
    {
        bool FindExpertAdvisor(string name);
        void ClearExpertAdvisors();
        void AddExpertAdvisor(ExpertAdvisor ea);
    }

    /// <summary>
    /// A client holding several symbols, whose expert advisors are applied per symbol.
    /// </summary>
    public interface IEAMultiplySymbolsClient : IExpertAdvisorClient
    {
        List<ManagerSymbol> GetSymbols();
        bool FindExpertAdvisor(string name, string symbol);
        void ClearExpertAdvisors(string symbol);
        void AddExpertAdvisor(ExpertAdvisor ea, string symbol);
    }
}
