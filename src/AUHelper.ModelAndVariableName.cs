/*
 * Splits a dynamic variable's path into its nearest enclosing model's path and the remaining
 * relative name, using "Flowsheet" when no model path is found.
 */
namespace PriraRix
{
    public partial class AUHelper
    {
        #region Variables and AppStartup

        public ( string ModelName, string Variable) GetModelAndVariableName(dynamic auVar)
        {
            var model = auVar.Parent;
            // Climbs parents until one is a Block, Stream or Flowsheet, or its path is empty.
            while (!string.IsNullOrEmpty(model.GetPath) && !model.IsKindOf("Block") && !model.IsKindOf("Stream") && !model.IsKindOf("Flowsheet"))
            {
                model = model.Parent;
            }

            string modelName = (string)model.GetPath;

            string variableName = (string)auVar.GetPath;
            if (!string.IsNullOrEmpty(modelName))
            {
                // Drops the model prefix and one separator character, so model "B1" and variable
                // "B1.T" give "T".
                variableName = variableName.Substring(modelName.Length + 1);
            }
            else
            {
                // With no model path, the variable path is kept whole.
                modelName = "Flowsheet";
            }
            
            return (modelName,variableName);
        }
        #endregion



    }
}
