/*
 * Constructing this object immediately runs the ProgramasTeste suite through ExecutaTestes.
 */
using ProjetoEstudosAssembly.Main;

namespace ProjetoEstudosAssembly.Testes
{
    public class ClassesDeTestes
    {
		public ClassesDeTestes()
        {
			programas_de_testes.ProgramasTeste pt = new programas_de_testes.ProgramasTeste();
			pt.ExecutaTestes();
		}
    }
}
