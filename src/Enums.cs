namespace PriraRix
{
    /// <summary>
    /// The role of a simulation variable in the tag mapping.
    /// </summary>
    public enum VariableType
    {
        Input = 0,
        Output = 1,
        Measurement = 2,
    }

    /// <summary>
    /// CIM-IO devices a tag can be read through; None for tags the model writes itself.
    /// </summary>
    internal enum CIMIODevices
    {
        None = 0,
    }

    /// <summary>
    /// The variable types of the exported variable list.
    /// </summary>
    internal enum KPIVariableTypes
    {
        Input = 0,
    }
}
