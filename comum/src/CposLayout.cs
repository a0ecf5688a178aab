namespace comum
{
    /// <summary>
    /// Um campo de uma linha de arquivo texto de posições fixas (layout de banco/convênio):
    /// Tipo 'N' é numérico (zeros à esquerda), os demais são texto (espaços à direita).
    /// Inicio é a posição (a partir de 0) do campo na linha; -1 põe o campo logo depois do
    /// anterior. Funcoes.getLinhLayout monta a linha com os campos.
    /// </summary>
    public class CposLayout
    {
        public string Descricao = "";
        public char Tipo = 'A';
        public int Inicio = -1;
        public int Tamanho = 0;
        public string Valor = "";
    }
}
