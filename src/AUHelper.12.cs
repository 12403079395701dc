namespace PriraRix
{
    public partial class AUHelper
    {
        #region Variables and AppStartup

        public ( string ModelName, string Variable) GetModelAndVariableName(dynamic auVar)
        {
            var au2 = auVar.Parent;
            // Stops at the first Block, Stream or Flowsheet ancestor, or at an empty path.
            while (!string.IsNullOrEmpty(au2.GetPath) && !au2.IsKindOf("Block") && !au2.IsKindOf("Stream") && !au2.IsKindOf("Flowsheet"))
            {
                au2 = au2.Parent;
            }

            string sModelName = (string)au2.GetPath;

            string sVarName = (string)auVar.GetPath;
            if (!string.IsNullOrEmpty(sModelName))
            {
                // Skips the unit path plus one separator character, e.g. unit "B1" and variable
                // "B1.T" give "T"; assumes the variable path starts with the unit path.
                sVarName = sVarName.Substring(sModelName.Length + 1);
            }
            else
            {
                // An empty path means no enclosing unit, so the full variable path is kept.
                sModelName = "Flowsheet";
            }
            
            return (sModelName,sVarName);
        }
        #endregion



    }
}
