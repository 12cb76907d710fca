/*
 * Declares internal operations to query, update, delete and add parameter settings; each takes a
 * ParameterConfigVM, and the three changing ones return a bool.
 */
using EInvoice.ViewModels;
using System.Collections.Generic;

namespace EInvoice.Repository
{
    interface IParameterConfig
    {
        IEnumerable<ParameterConfigVM> GetParameterConfig(ParameterConfigVM ParameterConfig);
        bool UpdateParameterConfig(ParameterConfigVM ParameterConfig);
        bool DeleteParameterConfig(ParameterConfigVM ParameterConfig);
        bool AddParameterConfig(ParameterConfigVM ParameterConfig);
    }
}
