namespace Evmeria.Orpheus.Service.Control
{
    /// <summary>
    /// The base of the service's controllers: each has a name and the ID of the source it serves.
    /// </summary>
    public abstract class Controller
    {
        protected int sourceIdentifier;

        /// <summary>
        /// Creates the controller for the given source.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="controlSourceID"></param>
        protected Controller(string name, int controlSourceID)
        {
            this.Name = name;
            this.sourceIdentifier = controlSourceID;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Does the controller's work.
        /// </summary>
        public abstract void StartController();
    }
}
