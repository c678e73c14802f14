using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools;

namespace SelvaRa.Scanner.Define.Forms
{
   /// <summary>
   /// Класс описания объекта буфера обмена
   /// </summary>
   public class McClipboard : Atom
   {
      #region public

      #region McClipboard

      /// <summary>
      /// Конструктор
      /// </summary>
      public McClipboard()
      {
         // The collection is created once here and the property has no setter, so Controls is
         // never null.
         controls = new McControlCollection();
      }

      #endregion

      #region Controls

      /// <summary>
      /// Возвращает коллекцию контролов
      /// </summary>
      [Stored(StoredModes.Entity)]
      public McControlCollection Controls
      {
         get { return controls; }
      }

      #endregion

      #endregion

      #region private

      /// <summary>
      /// Коллекция контролов
      /// </summary>
      private McControlCollection controls;

      #endregion
   }
}
