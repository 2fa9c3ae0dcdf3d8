/*
 * Runs a carousel over the Item children of m_objContent, with optional dot indicators. Start
 * registers the children through AddItem, clones m_objDotBase once per child, and picks the
 * default index. SetCurrentIndex and ApplyCurrentItem then pin the current item at the centre.
 * Each Update lays out every other item from the current item's vEndPos, with offset, scale and
 * rotation set by its index distance, and reorders siblings by that distance. Drags move the
 * current item's vEndPos directly; release, arrow keys, clicks and swipes then change the index
 * and raise OnItemChanged or OnItemSelect.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SolsaLio
{
    public class SelectItem : MonoBehaviour, IPointerDownHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IPointerEnterHandler
    {
        public enum SelectedPosition
        {
            START,
            MIDDLE,
            END
        }

        /// <summary>
        /// EasySlide steps one item per swipe longer than 20 pixels; SnapChild selects whichever
        /// item was focused near the centre when the drag ended.
        /// </summary>
        public enum SlideEffect
        {
            SnapChild,
            EasySlide,
        }

        /// <summary>
        /// dotSlide moves m_objDotActive onto the current dot, and spriteToggle switches
        /// SpriteToggle states on the dots. dotZoom hides m_objDotActive and changes nothing in
        /// UpdateCurrentIndicator.
        /// </summary>
        public enum IndicatorType
        {
            dotSlide,
            dotZoom,
            spriteToggle,
        }

        public GameObject m_objChild;

        public float m_fSpaceBetween = 200f;

        /// <summary>
        /// Numerator of the scale falloff: an item keeps full scale until its distance from the
        /// centre exceeds this value.
        /// </summary>
        public float m_fScaleRatio = 200f;

        /// <summary>
        /// Multiplied with the item's x position, 0.06 and m_fAngleFactor to give its extra y
        /// rotation in degrees.
        /// </summary>
        public float m_fAngular = -0.2f;

        public float m_fPositionFactor = 1f;

        public float m_fScaleFactor = 1f;

        public float m_fAngleFactor = 1f;

        public bool m_bIsLoopSlide = true;

        public SelectedPosition m_eSelectedPosition;

        /// <summary>
        /// Any item whose vEndPos.x lies within this distance of zero becomes the focused item in
        /// Update.
        /// </summary>
        public float m_fMinSnapDistance;

        public float m_fDotSpacing = 50f;

        public IndicatorType m_eIndicatorType;

        public SlideEffect m_eSlideEffect = SlideEffect.EasySlide;

        public bool m_bIsInitListFromChilds = true;

        [HideInInspector]
        public List<GameObject> m_listObjChildren;

        [HideInInspector]
        private List<GameObject> m_listObjDotBase;

        private int m_nLastIndex = -1;

        private Vector2 m_vMouseStart;

        private Vector2 m_vMouseEnd;

        private Vector2 m_vObjStartPos;

        private Vector2 m_vObjEndPos;

        private bool m_bIsDragging;

        /// <summary>
        /// Dot shown as on under spriteToggle; -1 until the first one is set.
        /// </summary>
        private int m_nLastDotBaseIndex = -1;

        public GameObject m_objContent;

        public GameObject m_objDotContainer;

        public GameObject m_objDotBase;

        public GameObject m_objDotActive;

        public GameObject m_objCurrent;

        private GameObject m_objCurrentFocus;

        private GameObject m_objLastFocus;

        /// <summary>
        /// Child count taken in Start; GoForward and GoBackward wrap against this value, not the
        /// current list size.
        /// </summary>
        private int m_nListLength;

        private int m_nCurrentIndex;

        private bool m_bIsUseIndicator;

        /// <summary>
        /// Assigning goes through SetCurrentIndex, so the layout and the indicator update too.
        /// </summary>
        public int nCurrentIndex
        {
            get { return m_nCurrentIndex; }
            set { SetCurrentIndex(value); }
        }

        public UnityEngine.Events.UnityEvent OnItemSelect;
        public UnityEngine.Events.UnityEvent OnItemChanged;

        void Awake()
        {
            m_bIsDragging = false;
            // Created in Awake so AddItem also works when called from another object's Start
            // before this one's Start runs.
            m_listObjChildren = new List<GameObject>();
            m_listObjDotBase = new List<GameObject>();
        }

        void Start()
        {
            if (m_objDotBase != null)
            {
                m_bIsUseIndicator = true;
            }

            m_nListLength = m_objContent.transform.childCount;

            // With this off, the list stays empty until AddItem is called, and no dots are created
            // here.
            if (m_bIsInitListFromChilds)
            {
                for (int i = 0; i < m_nListLength; i++)
                {
                    AddItem(m_objContent.transform.GetChild(i).gameObject);
                }

                if (m_bIsUseIndicator)
                {
                    // The template dot itself serves as dot 0, so only m_nListLength - 1 copies
                    // are made.
                    m_listObjDotBase.Add(m_objDotBase);
                    m_objDotBase.GetComponent<AnimUI>().selectIndex = 0;
                    m_objDotBase.GetComponent<Button>().onClick.AddListener(() => OnDotBaseClick(m_objDotBase));

                    for (int i = 1; i < m_nListLength; i++)
                    {
                        // objDotBase is declared inside the loop, so each click listener captures
                        // its own dot.
                        var objDotBase = Instantiate(m_objDotBase);
                        objDotBase.transform.SetParent(m_objDotContainer.transform, false);
                        objDotBase.GetComponent<AnimUI>().selectIndex = i;
                        objDotBase.GetComponent<Button>().onClick.AddListener(() => OnDotBaseClick(objDotBase));
                        m_listObjDotBase.Add(objDotBase);
                    }
                }
            }

            if (m_bIsUseIndicator)
            {
                ArrangeDotBases();
                m_objDotActive.transform.SetAsLastSibling();
            }

            SetCurrentIndex(0);
            SetDefaultIndex(m_eSelectedPosition);
        }

        /// <summary>
        /// Sets the index before raising OnItemChanged, so listeners see the new index; a click on
        /// the current dot raises nothing.
        /// </summary>
        private void OnDotBaseClick(GameObject objDotBase)
        {
            int index = objDotBase.GetComponent<AnimUI>().selectIndex;
            if (index != m_nCurrentIndex)
            {
                SetCurrentIndex(index);
                OnItemChanged.Invoke();
            }
        }

        private void ArrangeDotBases()
        {
            int nCountDotBases = this.m_listObjDotBase.Count;

            for (int i = 0; i < nCountDotBases; i++)
            {
                GameObject objDotBase = m_listObjDotBase[i];
                // Centres the row on x = 0: with spacing 50, four dots get -75, -25, 25 and 75,
                // and three dots get -50, 0 and 50.
                float fDefaultPosX = nCountDotBases % 2 != 0 ? 0 : m_fDotSpacing * 0.5f;
                objDotBase.GetComponent<AnimUI>().vEndPos.x = (i - nCountDotBases / 2) * m_fDotSpacing + fDefaultPosX;
            }

            if (m_eIndicatorType != IndicatorType.dotSlide)
            {
                m_objDotActive.SetActive(false);
            }
        }

        public void AddItem(GameObject obj)
        {
            obj.transform.SetParent(m_objContent.transform, false);
            // The index is the list size before the add, so items are numbered 0, 1, 2 in the
            // order they are added.
            obj.GetComponent<Item>().selectIndex = m_listObjChildren.Count;

            Item objItem = obj.GetComponent<Item>();
            m_listObjChildren.Add(obj);

            if (obj.GetComponent<Button>() != null)
            {
                obj.GetComponent<Button>().onClick.AddListener(()=>OnButtonClick(objItem));
            }
        }

        public void OnPointerEnter(PointerEventData data)
        {

        }

        public void SetDefaultIndex(SelectedPosition position)
        {
            int nDefaultIndex = 0;

            if (position == SelectedPosition.START)
            {
                nDefaultIndex =0;
            }
            else if (position == SelectedPosition.MIDDLE)
            {
                // Integer division: five items give 2, and four items also give 2; END gives -1 on
                // an empty list.
                nDefaultIndex = m_listObjChildren.Count / 2;
            }
            else if (position == SelectedPosition.END)
            {
                nDefaultIndex = m_listObjChildren.Count - 1;
            }

            SetCurrentIndex(nDefaultIndex);
        }

        private void OnButtonClick(Item obj)
        {
            Debug.Log(obj.selectIndex);

            // Events fire before SetCurrentIndex, so OnItemChanged listeners still read the old
            // index here; clicking the current item raises OnItemSelect instead.
            if (m_nCurrentIndex == obj.selectIndex)
            {
                OnItemSelect.Invoke();
            }
            else
            {
                OnItemChanged.Invoke();
            }

            SetCurrentIndex(obj.selectIndex);
        }

        #region " Event Implementation "

        public void OnPointerDown(PointerEventData eventData)
        {

        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            m_bIsDragging = true;
            m_vMouseStart = eventData.position;
            // Records the current item's x value and the focus at drag start; OnDrag adds to the
            // former, and SnapChild mode selects the focus unless Update finds a new one.
            m_vObjStartPos = m_objCurrent.GetComponent<Item>().vEndPos;
            m_objCurrentFocus = m_objCurrent;
            m_objLastFocus = m_objCurrent;
        }

        public bool IsDragging()
        {
            return m_bIsDragging;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (!m_bIsDragging)
                return;

            m_vMouseEnd = eventData.position;

            // The pointer delta is doubled and only x is kept: dragging 50 pixels left moves the
            // current item to the start x minus 100.
            m_vObjEndPos = m_vObjStartPos + (m_vMouseEnd - m_vMouseStart) * 2f;
            m_objCurrent.GetComponent<Item>().vEndPos = new Vector2(m_vObjEndPos.x, 0f);

            m_objCurrent.GetComponent<RectTransform>().SetAsLastSibling();
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            m_bIsDragging = false;

            if (m_eSlideEffect == SlideEffect.EasySlide)
            {
                m_vMouseEnd = eventData.position;
                // The distance includes vertical movement, but the direction comes from x alone. A
                // release 50 pixels left of the press steps forward; a shorter swipe changes
                // nothing.
                if (Vector2.Distance(m_vMouseEnd, m_vMouseStart) > 20)
                {
                    if (m_vMouseEnd.x < m_vMouseStart.x)
                    {
                        GoForward();
                    }
                    else
                    {
                        GoBackward();
                    }
                }
            }
            else
            {
                // Selects the item Update last found within m_fMinSnapDistance of the centre,
                // without raising an event.
                SetCurrentIndex(m_objLastFocus.GetComponent<Item>().selectIndex);
            }
        }
        #endregion

        #region "Custom Function"
        /// <summary>
        /// Matches on Item.selectIndex rather than sibling order, which Update keeps changing. With
        /// no match it returns the last child visited, or null when m_objContent has no children.
        /// </summary>
        private GameObject FindObjectAtIndex(int index)
        {
            GameObject objTemp = null;

            foreach (Transform child in m_objContent.transform)
            {
                objTemp = child.gameObject;
                if (objTemp.GetComponent<Item>().selectIndex == index)
                {
                    return objTemp;
                }
            }

            return objTemp;
        }

        public void SetCurrentIndex(int index)
        {
            m_nCurrentIndex = index;
            ApplyCurrentItem();
        }

        /// <summary>
        /// Past the end, looping wraps to 0; otherwise the index is held at the last item, and
        /// neither the layout nor OnItemChanged is touched.
        /// </summary>
        void GoForward()
        {
            m_nCurrentIndex += 1;

            if (m_nCurrentIndex > m_nListLength - 1)
            {
                if (m_bIsLoopSlide)
                {
                    m_nCurrentIndex = 0;
                    ApplyCurrentItem();
                    OnItemChanged.Invoke();
                }
                else
                {
                    m_nCurrentIndex = m_nListLength - 1;
                }
            }
            else
            {
                ApplyCurrentItem();
                OnItemChanged.Invoke();
            }
        }

        /// <summary>
        /// Mirror of GoForward: below 0, looping wraps to the last index; otherwise the index stays
        /// at 0 with no event.
        /// </summary>
        void GoBackward()
        {
            m_nCurrentIndex -= 1;

            if (m_nCurrentIndex < 0)
            {
                if (m_bIsLoopSlide)
                {
                    m_nCurrentIndex = m_nListLength - 1;
                    ApplyCurrentItem();
                    OnItemChanged.Invoke();
                }
                else
                {
                    m_nCurrentIndex = 0;
                }
            }
            else
            {
                ApplyCurrentItem();
                OnItemChanged.Invoke();
            }
        }

        private void ApplyCurrentItem()
        {
            GameObject objFind = FindObjectAtIndex(m_nCurrentIndex);
            m_objCurrent = objFind;
            RectTransform rtChild = objFind.GetComponent<RectTransform>();
            Item objItem = objFind.GetComponent<Item>();

            rtChild.SetAsLastSibling();

            // The current item sits at the origin with unit scale and no rotation; Update places
            // every other item relative to its vEndPos.
            objItem.vEndPos = new Vector2(0f, 0f);
            objItem.vEndScale = new Vector2(1f, 1f);
            objItem.vEndRotation = Quaternion.identity;

            if (m_bIsUseIndicator)
            {
                UpdateCurrentIndicator();
            }
        }

        private void UpdateCurrentIndicator()
        {
            // Only the spriteToggle branch records the last index, so this early return only skips
            // repeats for that type. Items added after Start have no dot.
            if (m_nCurrentIndex == m_nLastDotBaseIndex || m_nCurrentIndex >= m_listObjDotBase.Count)
            {
                return;
            }

            if (m_eIndicatorType == IndicatorType.dotSlide)
            {
                m_objDotActive.GetComponent<AnimUI>().vEndPos = m_listObjDotBase[m_nCurrentIndex].GetComponent<AnimUI>().vEndPos;
            }
            else if (m_eIndicatorType == IndicatorType.dotZoom)
            {
                //do nothing
            }
            else if (m_eIndicatorType == IndicatorType.spriteToggle)
            {
                if (m_nLastDotBaseIndex >= 0)
                {
                    m_listObjDotBase[m_nLastDotBaseIndex].GetComponent<SpriteToggle>().bIsOn = false;
                }

                m_listObjDotBase[m_nCurrentIndex].GetComponent<SpriteToggle>().bIsOn = true;
                m_nLastDotBaseIndex = m_nCurrentIndex;
            }
        }
        #endregion

        #region "Loop and Arrange Child"
        void Update()
        {
            // Nothing runs until a current item exists, which ApplyCurrentItem sets during Start.
            if (!m_objCurrent)
            {
                return;
            }

            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                GoBackward();
            }
            else if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                GoForward();
            }

            for (int i = 0; i < m_listObjChildren.Count; i++)
            {
                GameObject objChild = m_listObjChildren[i];
                Item itChild = objChild.GetComponent<Item>();
                RectTransform rtChild = objChild.GetComponent<RectTransform>();
                int nSelectIndex = itChild.selectIndex;

                if (Mathf.Abs(itChild.vEndPos.x) <= m_fMinSnapDistance)
                {
                    m_objCurrentFocus = objChild;
                }

                // Index distance from the current item: with current 2, item 4 gets 2 and item 0
                // gets -2.
                int offsetDepth = (nSelectIndex - m_nCurrentIndex);

                int depthDrag = offsetDepth;
                if (m_bIsDragging)
                {
                    // While dragging, the distance is measured from the focus item instead, so
                    // ordering follows the item nearest the centre.
                    depthDrag = (nSelectIndex - m_objLastFocus.GetComponent<Item>().selectIndex);
                }


                // With five children and current index 2, the current item gets 5, item 1 gets 6
                // and item 3 gets 4.
                rtChild.SetSiblingIndex(Mathf.Abs(m_listObjChildren.Count - depthDrag));

                if (nSelectIndex == m_nCurrentIndex)
                {
                    continue;
                }

                // With the current item at x = 0, spacing 200 and m_fPositionFactor 1, an item two
                // steps right lands at 400 + 2 = 402.
                itChild.vEndPos = m_objCurrent.GetComponent<Item>().vEndPos + new Vector2(offsetDepth * m_fSpaceBetween, 0f)
                    + new Vector2(m_fPositionFactor * offsetDepth, 0f);

                // For x = 402 and m_fScaleRatio 200, the factor is about 0.5 of vOrgScale; at x =
                // 0 the division gives infinity, which clamps to 1.
                itChild.vEndScale = itChild.vOrgScale * Mathf.Clamp(m_fScaleRatio * (1f / Mathf.Abs(itChild.vEndPos.x)), 0, 1);
                // For x = 402 with the default factors: 402 * 0.06 * -0.2 is about -4.8 degrees
                // about y.
                float rotAngle = itChild.vEndPos.x * 0.06f * m_fAngular * m_fAngleFactor;
                Vector3 rot = itChild.vOrgRotation.eulerAngles + new Vector3(0, rotAngle, 0);
                itChild.vEndRotation = Quaternion.Euler(rot);
            }

            // When idle, ApplyCurrentItem re-centres the current item every frame and moves it
            // last among its siblings.
            if (!m_bIsDragging)
            {
                ApplyCurrentItem();
            }
            else
            {
                // During a drag, the focus is the last item to pass the snap test and stays on
                // top; the dragged item shrinks by the same falloff as the others.
                if (m_objLastFocus != m_objCurrentFocus)
                {
                    m_objLastFocus = m_objCurrentFocus;
                }

                m_objCurrentFocus.GetComponent<RectTransform>().SetAsLastSibling();

                Item itCurrent = m_objCurrent.GetComponent<Item>();
                itCurrent.vEndScale = itCurrent.vOrgScale * Mathf.Clamp(m_fScaleRatio * (1f / Mathf.Abs(itCurrent.vEndPos.x)), 0, 1);
            }
        }
        #endregion

    }
}
