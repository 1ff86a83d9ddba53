namespace InterpreterContracts.Variable
{
    /// <summary>
    /// Kind of a smart variable's search or refine characteristic, as each characteristic reports it.
    /// </summary>
    public enum CharacteristicType
    {
    }
}
