/*
 * Renders one page of a template document at a time and maps between screen and page coordinates,
 * so hit testing, visibility checks and scrolling all share one mapping: screen = page point ×
 * (ScaleFactor × Zoom.Scale) + Origin. Vertical scrolling is expressed only through Origin.Y. The
 * scroll bar properties, PageHome, PageEnd and PageScroll all move it between 4, where the page
 * top sits 4 units below the client top, and ClientSize.Height − 4 − page height, where the page
 * bottom sits 4 units above the client bottom. A rendered bitmap of the current page is cached in
 * image and refreshed when PageNumber changes. Paint reuses that bitmap and draws the grid,
 * margins, outlines and the page's own controls over it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using SelvaRa.Scanner.Tools.GraphicTools;
namespace SelvaRa.Scanner.Define.Forms
{
   /// <summary>
   /// глвный контроллер представления
   /// </summary>
   class MainViewController : StandardViewController
   {
      #region public

      public override Objects.McControl GetObjectAt(Point point)
      {
         // The screen point is mapped into page coordinates before hit testing, so the result
         // depends on the current Origin and zoom, and only controls of the current page can be
         // found.
         return CurrentPage.ControlAt(Point2Page(point));
      }

      /// <summary>
      /// Определяет, равны ли Object и текущий объект
      /// </summary>
      /// <param name="o"></param>
      /// <returns></returns>
      public override bool Equals(object o)
      {
         // The is check also returns false for null. Equality covers zoom scale and mode, origin,
         // page number and the document compared with ==; client size and ShowObjectBounds are not
         // part of it.
         if (!(o is MainViewController)) return false;
         MainViewController mvw = o as MainViewController;
         if (mvw.Zoom.Scale != Zoom.Scale) return false;
         if (mvw.Zoom.Mode != Zoom.Mode) return false;
         if (mvw.Origin != Origin) return false;
         if (mvw.PageNumber != PageNumber) return false;
         if (!(mvw.Document == Document)) return false;
         return true;
      }


      public override int GetHashCode()
      {
         return 0;
      }

      #region PageNumber

      /// <summary>
      /// Возвращает или устанавливает номер текущей страницы
      /// </summary>
      override public int PageNumber
      {
         get { return pageNumber; }
         set
         {
            // Reassigning the same number does nothing, so the bitmap is rendered and the view
            // invalidated only on a real change.
            if (pageNumber != value)
            {
               pageNumber = value;
               #region image
               // The cached bitmap is refreshed from CurrentPage after the new number is stored;
               // Paint reuses it instead of rendering the page on every repaint.
               image = CurrentPage.GetBitmap(true);
               #endregion
               Invalidate();
            }
         }
      }

      #endregion

      #region VisibleAreaSize

      /// <summary>
      /// Размеры видимой области в блоках шаблона
      /// </summary>
      protected override Vector VisibleAreaSize
      {
         // The scrollable area is the whole template of the current page, so the scroll limits
         // change when pages of different size are shown.
         get { return CurrentPage.TemplateSize; }
      }

      #endregion

      #region VisibleAreaSizeToScreen

      /// <summary>
      /// Размеры видимой области в визуальных точках
      /// </summary>
      protected override Vector VisibleAreaSizeToScreen
      {
         get { return Size2Screen(VisibleAreaSize); }
      }

      #endregion

      #region VScrollBarActive

      /// <summary>
      /// Определяет активность вертикального скролла
      /// </summary>
      public override bool VScrollBarActive
      {
         get
         {
            // Scrolling is needed once the page, scaled to the screen, no longer fits with the
            // 4-unit top margin; with client height 500 and page height 800, 496 < 800 gives true.
            // A non-positive client height also counts as active.
            if (ClientSize.Height - 4 < VisibleAreaSizeToScreen.Height)
               return true;

            return ClientSize.Height <= 0;
         }
      }

      #endregion

      #region VScrollBarLarge

      /// <summary>
      /// Возвращает или устанавливает размер "щима" по vertical
      /// </summary>
      public override float VScrollBarLarge
      {
         get
         {
            if (!VScrollBarActive) return 1;
            // The thumb covers H × k; with H = 500 and page height 800, k = 500 / 308 ≈ 1.62, so
            // the value is about 812.
            return ClientSize.Height * GetVScrollK();
         }
      }

      #endregion

      #region VScrollBarMaximum

      /// <summary>
      /// Возвращает верхнюю границу vertical
      /// </summary>
      public override float VScrollBarMaximum
      {
         get
         {
            if (!VScrollBarActive) return 0;
            // The position range runs from 0 to the client height, and GetVScrollK scales the
            // travel of Origin.Y onto exactly this range.
            return ClientSize.Height;
         }
      }

      #endregion

      #region VScrollBarPosition

      /// <summary>
      /// Возвращает или устанавливает положение ползунка по vertical
      /// </summary>
      public override float VScrollBarPosition
      {
         get
         {
            if (!VScrollBarActive) return 0;
            // Origin.Y = 4 maps to 0 and Origin.Y = H − 4 − P maps to (P − H + 8) × k = H. With H
            // = 500 and P = 800, Origin.Y = −150 gives 154 × 1.62 ≈ 250.
            return Math.Max((4 - Origin.Y) * GetVScrollK(), 0);
         }
         set
         {
            if (VScrollBarActive)
            {
               // The value is clamped to [0, VScrollBarMaximum] and turned back into Origin.Y by
               // inverting the getter: 250 with k ≈ 1.62 gives 4 − 154 = −150. While the bar is
               // inactive the assignment is ignored.
               if (value < 0) value = 0;
               if (value > VScrollBarMaximum) value = VScrollBarMaximum;
               Origin = new Vector(Origin.X, 4 - value / GetVScrollK());
            }
         }
      }

      #endregion

      #region VScrollBarSmall

      /// <summary>
      /// Возвращает или устанавливает размеры кнопок jscrollbar по vertical
      /// </summary>
      public override float VScrollBarSmall
      {
         get
         {
            if (!VScrollBarActive) return 1;
            // One small step moves the position by k, which corresponds to one screen unit of
            // Origin.Y.
            return GetVScrollK();
         }
      }

      #endregion

      #region Clone

      /// <summary>
      /// Возвращает клон
      /// </summary>
      /// <returns>контроллер</returns>
      public override Forms.ViewController Clone()
      {
         // Properties are set in initializer order, and setting PageNumber on the new controller
         // renders its own bitmap when the number differs from 0. ShowObjectBounds is not copied,
         // so the clone starts with it off.
         return new MainViewController(Document)
                   {
                      ClientSize = ClientSize,
                      PageNumber = PageNumber,
                      Zoom = Zoom,
                      Origin = Origin
                   };
      }

      #endregion

      #region EnsureVisible

      public override void EnsureVisible(Objects.McControl control, bool alignTop)
      {
         // The page is switched through PageNumber, so switching pages here reloads the
         // cached bitmap and invalidates.
         if (control.Page != CurrentPage)
            PageNumber = Document.Pages.IndexOf(control.Page);
         // MakeVisible runs after any page switch, so it measures the control against its own
         // page.
         MakeVisible(control, alignTop);
      }

      #endregion

      #region IsVisible

      /// <summary>
      /// проверка видимости контрола
      /// </summary>
      /// <param name="control">contriol</param>
      /// <returns>вериность</returns>
      public override bool IsVisible(Objects.McControl control)
      {
         // Checking the page first avoids the exception ObjectBounds2Screen throws for controls on
         // other pages. A control counts as visible if any part of its screen bounds overlaps the
         // client rectangle.
         if (control.Page != CurrentPage) return false;
         VectorRect vr2 = ObjectBounds2Screen(control);
         var clientRect = new VectorRect(new Vector(0, 0), ClientSize);
         return !(clientRect & vr2).IsEmpty;
      }

      #endregion

      #region MouseWheel

      /// <summary>
      /// Обработчик колеса мыши
      /// </summary>
      /// <param name="upDownFlag">up or down flag</param>
      public override void MouseWheel(bool upDownFlag)
      {
         // Each wheel notch scrolls by one eighth of the client height, whereas PageUp and
         // PageDown scroll by a full client height.
         PageScroll(upDownFlag, 8);
      }

      #endregion

      #region ObjectBounds2Screen

      /// <summary>
      /// Определение границ даного объекта
      /// </summary>
      /// <param name="control">Объект</param>
      /// <returns>Экранные размеры объекта</returns>
      public override VectorRect ObjectBounds2Screen(Objects.McControl control)
      {
         if (control == null) throw new ArgumentException("Control can't be null", nameof(control));
         // A page is accepted only if it is the current page, and any other control only if it
         // lies on the current page; otherwise ArgumentException is thrown, as it is for null.
         if (control is Objects.McPage && control != CurrentPage) throw new ArgumentException("Can't find bounds of invisible control", nameof(control));
         if (!(control is Objects.McPage) && control.Page != CurrentPage) throw new ArgumentException("Can't find bounds of invisible control", nameof(control));

         // Location and size are scaled by the same factor PointToScreen uses, and only the
         // location is shifted by Origin. PageBounds (10, 20, 30, 40) with factor 2 and Origin (4,
         // −100) gives (24, −60, 60, 80).
         VectorRect result = control.PageBounds;
         result.Location = result.Location * (ScaleFactor * Zoom.Scale);
         result.Size = result.Size * (ScaleFactor * Zoom.Scale);
         result.Location += Origin;
         return result;
      }

      #endregion

      #region PageDown

      /// <summary>
      /// Перевод страницы вниз
      /// </summary>
      public override void PageDown()
      {
         PageScroll(false, 1);
      }

      #endregion

      #region PageEnd

      /// <summary>
      /// конец страницы
      /// </summary>
      public override void PageEnd()
      {
         // Puts the page bottom 4 units above the client bottom, the lower end of the scroll
         // range; H = 500 and P = 800 give Origin.Y = −304.
         Origin = new Vector(Origin.X, ClientSize.Height - 4 - VisibleAreaSizeToScreen.Height);
      }

      #endregion

      #region PageHome

      /// <summary>
      /// перевод страницы в начало
      /// </summary>
      public override void PageHome()
      {
         // Puts the page top 4 units below the client top, the upper end of the scroll range.
         Origin = new Vector(Origin.X, 4);
      }

      #endregion

      #region PageUp

      /// <summary>
      /// перевод страницы вверх
      /// </summary>
      public override void PageUp()
      {
         PageScroll(true, 1);
      }

      #endregion

      #region Paint

      /// <summary>
      /// Рисует
      /// </summary>
      /// <param name="g">contexts</param>
      public override void Paint(Graphics g)
      {
         Objects.McPage page = CurrentPage;
         if (page == null) return;
         // The container is ended in finally, so the page unit and transforms set here do not stay
         // on the caller's Graphics even if drawing throws.
         GraphicsContainer gc = g.BeginContainer();
         try
         {
            g.PageUnit = GraphicsUnit.Document;
            // The translation is applied before the zoom scale, so Origin is not multiplied by
            // Zoom.Scale, matching PointToScreen, where Origin is added after scaling.
            g.TranslateTransform(Origin.X/ScaleFactor, Origin.Y/ScaleFactor);
            g.ScaleTransform(Zoom.Scale, Zoom.Scale);
            #region Paint page
            using (Pen pen = new Pen(Color.Black, 1/g.DpiX))
            {
               RectangleF rectr = (RectangleF)
                        new VectorRect(page.Location, page.TemplateSize);
               Bitmap pageDesign = image;
               // A ViewedBitmap, when set, replaces the cached image on every paint. Otherwise the
               // page is rendered only if no cached bitmap exists yet, and the result is stored
               // for the next paint.
               if (pageDesign == null || ViewedBitmap != null)
               {
                  pageDesign = ViewedBitmap ?? page.GetBitmap(true);
                  image = pageDesign;
               }
               // The drawn size comes from the bitmap's dimensions converted from points to the
               // internal unit, not from the page template size.
               rectr = new RectangleF(page.Location.X,
                                      page.Location.Y,
                                      Unit.Convert(pageDesign.Size.Width, Unit.Point, Unit.InternalUnit),
                                      Unit.Convert(pageDesign.Size.Height, Unit.Point, Unit.InternalUnit));
               // If drawing the chosen bitmap throws, a freshly rendered page bitmap is drawn in
               // its place without replacing the cached one.
               try
               {
                   g.DrawImage(pageDesign, 0, 0, rectr.Width, rectr.Height);
               }
               catch
               {
                   g.DrawImage(page.GetBitmap(true), 0, 0, rectr.Width, rectr.Height);
               }
               

               // The grid, margins and two outlines (page bounds and bitmap extent) are drawn over
               // the bitmap, and the page's controls are painted last so they sit on top.
               if (Document.ShowGrid == Objects.Bool.Yes) DrawGrid(g);
               DrawMargins(g);
               var boundRectangle = CurrentPage.Bounds;
               boundRectangle = CurrentPage.Bounds;
               g.DrawRectangle(pen, 0, 0, boundRectangle.Width, boundRectangle.Height);
               g.DrawRectangle(pen, 0, 0, rectr.Width, rectr.Height);
               page.Paint(
                  new Objects.PaintArguments(g, Rectangle.Empty, ShowObjectBounds));
            }
            #endregion
         }
         finally
         {
            g.EndContainer(gc);
         }
      }

      #endregion

      #region Point2Page

      /// <summary>
      /// Перевод экранной точки в координаты страницы
      /// </summary>
      /// <param name="point">Экранные координаты точки</param>
      /// <returns>Координаты точки страницы шаблона</returns>
      public Vector Point2Page(Vector point)
      {
         // Dividing in two steps gives the same result as ScreenToPage.
         return (point - Origin)/ScaleFactor/Zoom.Scale;
      }

      #endregion

      #region PointToScreen

      /// <summary>
      /// точки на экран
      /// </summary>
      /// <param name="point">Координаты точки страницы шаблона</param>
      /// <returns>Экранные координаты точки</returns>
      public override Vector PointToScreen(Vector point)
      {
         // Page point (10, 20) with ScaleFactor × Zoom.Scale = 2 and Origin (4, −100) gives screen
         // point (24, −60).
         return point*(ScaleFactor*Zoom.Scale) + Origin;
      }

      #endregion

      #region ScreenToPage

      /// <summary>
      /// Перевод экранной точки в координаты страницы шаблона
      /// </summary>
      public override Vector ScreenToPage(Vector point)
      {
         // This is the inverse of PointToScreen: screen point (24, −60) with factor 2 and Origin
         // (4, −100) gives page point (10, 20).
         return (point - Origin)/(ScaleFactor*Zoom.Scale);
      }

      #endregion

      #region ShowObjectBounds

      /// <summary>
      /// устанавливает или возвращает отображение границ объектов
      /// </summary>
      public bool ShowObjectBounds
      {
         get { return showObjectBounds; }
         set
         {
            // Only a real change invalidates; the flag reaches page.Paint on the next paint.
            if(showObjectBounds != value)
            {
               showObjectBounds = value;
               Invalidate();
            }
         }
      }

      #endregion

      #endregion

      #region internal

      /// <summary>
      /// Конструктор контроллера
      /// </summary>
      /// <param name="document">документ</param>
      public MainViewController(Objects.McTemplate document)
         : base(document)
      {
         showObjectBounds = false;
         pageNumber = 0;
      }

      #endregion

      #region private

      private int pageNumber;
      private bool showObjectBounds;

      #region DrawGrid

      /// <summary>
      /// Рисует решетку
      /// </summary>
      /// <param name="g">контекст</param>
      private void DrawGrid(Graphics g)
      {
         var step = Document.GridStep;
         using (Pen pen = new Pen(Color.Lavender, 1/g.DpiX))
         {

            // Lines start one step in from the edge and stop before the template border, so width
            // 100 with step 25 draws vertical lines at 25, 50 and 75.
            for (float pos = step; pos < CurrentPage.TemplateSize.Width; pos = pos + step)
            {
               g.DrawLine(pen, pos, 0, pos, CurrentPage.TemplateSize.Height);
            }
            for (float pos = step; pos < CurrentPage.TemplateSize.Height; pos = pos + step)
            {
               g.DrawLine(pen, 0, pos, CurrentPage.TemplateSize.Width, pos);
            }
         }
      }


      #endregion

      #region DrawMargins

      /// <summary>
      /// Рисует поля
      /// </summary>
      /// <param name="g">контекст</param>
      private void DrawMargins(Graphics g)
      {
         using (Pen pen = new Pen(Color.Pink, 1/g.DpiX))
         {
            // The left and top margin lines span the template size, while the right and bottom
            // lines are placed from the page Size minus the margin.
            g.DrawLine(pen, CurrentPage.Margins.Left, 0,
                             CurrentPage.Margins.Left, CurrentPage.TemplateSize.Height);
            g.DrawLine(pen, CurrentPage.Size.Width - CurrentPage.Margins.Right, 0,
                            CurrentPage.Size.Width - CurrentPage.Margins.Right, CurrentPage.Size.Height);
            g.DrawLine(pen, 0, CurrentPage.Margins.Top, CurrentPage.TemplateSize.Width, CurrentPage.Margins.Top);
            g.DrawLine(pen, 0, CurrentPage.Size.Height - CurrentPage.Margins.Bottom,
                            CurrentPage.TemplateSize.Width, CurrentPage.Size.Height - CurrentPage.Margins.Bottom);
         }
      }

      #endregion

      #region GetVScrollK

      /// <summary>
      /// Вычисляет коэффициент для вертикальной прокрутки
      /// </summary>
      /// <returns>k</returns>
      private float GetVScrollK()
      {
         // k maps the Origin.Y travel of P − H + 8, from 4 down to H − 4 − P, onto the scroll
         // range 0 to H; with H = 500 and P = 800, k = 500 / 308 ≈ 1.62. Whenever the scroll bar
         // is active, the denominator exceeds 4.
         return Math.Max(ClientSize.Height/(VisibleAreaSizeToScreen.Height - ClientSize.Height + 8),0);
      }

      #endregion

      #region PageScroll

      /// <summary>
      /// Прокручивает страницу
      /// </summary>
      /// <param name="flag">Направление: вверх (true) или вниз (false)</param>
      /// <param name="step">Шаг</param>
      private void PageScroll(bool flag, int step)
      {
         // Both Origin changes happen inside BeginUpdate/EndUpdate, and finally closes that
         // bracket even if an assignment throws.
         BeginUpdate();
         try
         {
            if (flag)
            {
               // Scrolling up adds ClientSize.Height / step to Origin.Y while the page top is
               // above its home offset; once Origin.Y reaches 4, PageHome is applied.
               if (Origin.Y < 4)
                  Origin = Origin + new Vector(0, ClientSize.Height/step);
               else
                  PageHome();
            }
            else
            {
               // Scrolling down mirrors this: while Origin.Y is above the PageEnd value H − 4 − P,
               // ClientSize.Height / step is subtracted; otherwise PageEnd is applied.
               if (Origin.Y + 4 > ClientSize.Height - VisibleAreaSizeToScreen.Height)
                  Origin = Origin - new Vector(0, ClientSize.Height/step);
               else
                  PageEnd();
            }
         }
         finally
         {
            EndUpdate();
         }
      }

      #endregion

      #endregion
   }
}
