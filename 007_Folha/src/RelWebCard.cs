using System;
using System.Data;
using Componentes.SYRELIN.Bases;

namespace Folha.classes
{
	public class RelWebCard
	{
	}
}
