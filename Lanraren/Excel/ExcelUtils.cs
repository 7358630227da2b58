namespace Lanraren.Excel
{
    public static class ExcelUtils
    {
        /// <summary>
        /// The Excel letters of a one-based column number: 1 is A, 26 is Z, 27 is AA.
        /// </summary>
        public static string GetExcelColumnName(int column)
        {
            var name = "";
            while (column > 0)
            {
                var m = (column - 1) % 26;
                name = (char)('A' + m) + name;
                column = (column - 1) / 26;
            }
            return name;
        }
    }
}
