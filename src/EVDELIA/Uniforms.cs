namespace EVDELIA
{
    /// <summary>
    /// Names shared across components, such as the component type names that GetComponent(string) takes.
    /// </summary>
    public class Uniforms
    {
        public static readonly Uniforms instance = new Uniforms();

        public readonly ComponentNames componentnames = new ComponentNames();

        public class ComponentNames
        {
            public readonly string evdeliaActor = typeof(EvdeliaActor).ToString();
        }
    }
}
