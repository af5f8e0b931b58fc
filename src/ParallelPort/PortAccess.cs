namespace ParallelPort
{
    /// <summary>
    /// Only an empty constructor is declared, so an instance carries no state.
    /// </summary>
    class PortAccess
    {
        public PortAccess()
        {
        }
    }
}
