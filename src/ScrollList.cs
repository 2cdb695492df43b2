/*
 * Lays out copies of Child in a grid under Viewport/Content when ChildCount is set. The spacing
 * and arrangement must be set through the Set methods first, because the setter reads them at that
 * moment. SetDetalPos scrolls Content to a given position and clamps the vertical offset at the
 * last line.
 */
using UnityEngine;

namespace Assets.UI
{
    /// <summary>
    /// 滚动列表：设置 ChildCount 时把 Child 复制到 Viewport/Content 下并按排列方式摆放
    /// </summary>
    public class ScrollList : MonoBehaviour
    {
        /// <summary>
        /// 每行（纵向排列）或每列（横向排列）的个数
        /// </summary>
        public int MaxPerLine;
        public GameObject Child;
        public Vector2 ViewPort;

        private int arrangement;//0 横向排列，1 纵向排列
        private float horizontal;//横向间距
        private float vertical;//纵向间距
        private int childCount;

        public int ChildCount
        {
            get { return childCount; }
            set
            {
                // Each assignment instantiates childCount new copies and removes none that already
                // exist.
                childCount = value;
                Transform content = transform.Find("Viewport/Content");
                Vector2 size = Child.GetComponent<RectTransform>().sizeDelta;
                for (int i = 0; i < childCount; i++)
                {
                    GameObject item = Instantiate(Child, content);
                    item.name = i.ToString();
                    // MaxPerLine must be above zero, or this division throws
                    // DivideByZeroException.
                    int line = i / MaxPerLine;
                    int column = i % MaxPerLine;
                    if (arrangement == 1)
                    {
                        item.GetComponent<RectTransform>().anchoredPosition = new Vector2(column * (size.x + horizontal), -line * (size.y + vertical));
                    }
                    else
                    {
                        item.GetComponent<RectTransform>().anchoredPosition = new Vector2(line * (size.x + horizontal), -column * (size.y + vertical));
                    }
                }
            }
        }

        public void SetArrangement(int arrangement)
        {
            this.arrangement = arrangement;
        }

        public void SetHorizontal(float horizontal)
        {
            this.horizontal = horizontal;
        }

        public void SetVertical(float vertical)
        {
            this.vertical = vertical;
        }

        /// <summary>
        /// 把内容移到 pos，打开第 page 页；超过最后一页时打开最后一页
        /// </summary>
        public void SetDetalPos(int page, Vector2 pos, int rest)
        {
            // For 10 children with MaxPerLine 3, lastPage is 3. A page of 5 then sets y to 3 ×
            // (Child height + vertical). Only y is replaced; pos.x is kept.
            int lastPage = (childCount - 1) / MaxPerLine;
            if (page > lastPage)
            {
                pos.y = lastPage * (Child.GetComponent<RectTransform>().sizeDelta.y + vertical);
            }
            transform.Find("Viewport/Content").GetComponent<RectTransform>().anchoredPosition = pos;
        }
    }
}
