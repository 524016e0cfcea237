/*
 * Exposes the public methods of a report model object that carry ReportMethodAttribute as designer
 * functions in a ListLabel instance, and routes their evaluation back to that model by reflection.
 * The constructor stores the ListLabel and model and registers the functions at once. Each
 * function takes exactly as many arguments as its method has parameters, and gets types for up to
 * four of them from GetParamType. Every function shares one evaluation handler, which finds the
 * method by the function's name and invokes it with the arguments the designer supplied.
 */
using combit.Reporting;
using combit.Reporting.DesignerExtensions;
using Talrovel.Common.Printing.Contracts;
using System.Linq;
using System.Reflection;

namespace Talrovel.Common.Printing.ListAndLabel.Services
{
    class FunctionHandler
    {
        private readonly ListLabel _listLabel;
        private readonly object _reportModel;

        public FunctionHandler(ListLabel listLabel, object reportModel)
        {
            this._listLabel = listLabel;
            this._reportModel = reportModel;

            AddFunctions();
        }

        private void AddFunctions()
        {
            // GetMethods() with no binding flags returns only public methods, including inherited
            // ones; only those marked with ReportMethodAttribute become functions.
            var methods = _reportModel.GetType().GetMethods()
                .Where(m => m.GetCustomAttributes().OfType<ReportMethodAttribute>().Any());

            foreach (var method in methods)
            {
                var parameterInfos = method.GetParameters();

                var function = new DesignerFunction
                {
                    FunctionName = method.Name,
                    GroupName = "Talrovel",
                    MinimalParameters = parameterInfos.Length,
                    MaximumParameters = parameterInfos.Length,
                    ResultType = GetParamType(method.ReturnType),
                };

                // Only the first four parameters get a declared type, because DesignerFunction
                // exposes Parameter1 to Parameter4.
                if (parameterInfos.Length > 0)
                {
                    function.Parameter1.Type = GetParamType(parameterInfos[0].ParameterType);
                }

                if (parameterInfos.Length > 1)
                {
                    function.Parameter2.Type = GetParamType(parameterInfos[1].ParameterType);
                }

                if (parameterInfos.Length > 2)
                {
                    function.Parameter3.Type = GetParamType(parameterInfos[2].ParameterType);
                }

                if (parameterInfos.Length > 3)
                {
                    function.Parameter4.Type = GetParamType(parameterInfos[3].ParameterType);
                }

                // Every registered function uses this same handler, which tells them apart by
                // e.FunctionName.
                function.EvaluateFunction += new EvaluateFunctionHandler(Function_EvaluateFunction);

                _listLabel.DesignerFunctions.Add(function);
            }
        }

        private void Function_EvaluateFunction(object sender, EvaluateFunctionEventArgs e)
        {
            var methodInfo = _reportModel.GetType().GetMethod(e.FunctionName);

            // Only the supplied arguments are passed. For example, with e.Parameters of 2, the
            // method is invoked with e.Parameter1 and e.Parameter2.
            var parameters = new[] { e.Parameter1, e.Parameter2, e.Parameter3, e.Parameter4 }
                .Take(e.Parameters);

            var returnValue = methodInfo.Invoke(_reportModel, parameters.ToArray());

            e.ResultValue = returnValue;
        }

        /// <summary>
        /// Maps a CLR type to a designer parameter type, with IntPtr treated as a drawing handle.
        /// Any unlisted type falls back to All; for example, int and decimal both give All.
        /// </summary>
        private LlParamType GetParamType(System.Type type)
        {
            // switch(true) with when guards checks each case in order and returns the first type
            // that matches.
            switch (true)
            {
                case var _ when type == typeof(System.IntPtr):
                    return LlParamType.Drawing;
                case var _ when type == typeof(bool):
                    return LlParamType.Bool;
                case var _ when type == typeof(System.DateTime):
                    return LlParamType.Date;
                case var _ when type == typeof(double):
                    return LlParamType.Double;
                case var _ when type == typeof(string):
                    return LlParamType.String;
                default:
                    return LlParamType.All;
            }
        }
    }
}
