namespace EVDELIA
{
    /// <summary>
    /// The asset an actor plays, made from the path to its data.
    /// </summary>
    public class EvdeliaAsset
    {
        public readonly string pathToData;

        public EvdeliaAsset(string pathToData)
        {
            this.pathToData = pathToData;
        }
    }
}
