/*
 * Pairs a name with a long address and prints both as "name: x, adress: n".
 */
namespace ProjetoEstudosAssembly.Main
{
    public class Label
    {
        public long ipAdress = 0;
        public string name = "";

        public Label(long ipAdress, string name)
        {
            this.ipAdress = ipAdress;
            this.name = name;
        }
        public override string ToString()
        {
            return "name: " + name + ", adress: " + ipAdress.ToString();
        }
    }
}
