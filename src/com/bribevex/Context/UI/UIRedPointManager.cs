/*
 * Keeps a tree of red-point flags keyed by int id, where each node records its parent id and its
 * child ids. InitRedPoint builds the tree one parent-child link per call; SetRedPoint then changes
 * a node and walks up the parent chain, turning every ancestor on when showing and recomputing
 * each ancestor from its children when hiding. A node with children counts as shown when any leaf
 * below it is shown, while a leaf uses its own flag. Lookups of unknown ids log an error and
 * change nothing.
 */
using System.Collections.Generic;
using System.Linq;
using com.bribevex.Common;
using IFix.Core;

namespace com.bribevex.Context.UI
{
    public class UIRedPointManager : Singleton<UIRedPointManager>
    {
        /// <summary>
        /// Every node registered through InitRedPoint, keyed by its own id; parents and children
        /// refer to each other only by id.
        /// </summary>
        private readonly Dictionary<int,RedPoint > RedPointsDictionary=new Dictionary<int, RedPoint>();
        
        [IDTag(1)]
        public void SetRedPoint(RedPointNameDefine.RedPointNameType id,bool show)
        {
            SetRedPoint((int)id, show);
        }

        [IDTag(0)]
        public void SetRedPoint(int id, bool show)
        {
            RedPoint redPoint;

            RedPointsDictionary.TryGetValue(id, out redPoint);
            if (null != redPoint)
            {
                // An unchanged value returns early, so no ancestor is touched.
                if (redPoint.IsShow == show)
                    return;
                redPoint.IsShow = show;
                if (show)
                {
                    SetRedPointShow(redPoint.SelfId);
                }
                else
                {
                    // Hiding recomputes from the parent upward; e.g. with node 1 having children 2
                    // and 3, hiding 2 leaves 1 shown if 3 is still shown.
                    SetRedPointFalse(redPoint.LastId);
                }
            }
            else
            {
                LogManager.LogError("找不到红点Id = " + id);   
            }
        }

        /// <summary>
        /// Clears this node and its whole subtree, then recomputes its ancestors from their
        /// children, as SetRedPoint(id, false) does.
        /// </summary>
        public void SetAllRedPointFalseFromSelfId(int id)
        {
            RedPoint redPoint;

            RedPointsDictionary.TryGetValue(id, out redPoint);
            if (null != redPoint)
            {
                redPoint.IsShow = false;
                for (var i=0;i<redPoint.NodeIdList.Count;i++)
                {
                    var child = redPoint.NodeIdList[i];
                    SetAllRedPointFalseFromSelfId(child);
                }
                // Runs after the children are cleared, so the recomputed ancestors see the whole
                // subtree off.
                SetRedPointFalse(redPoint.LastId);
            }
        }
        
        /// <summary>
        /// Registers id with parent lastNode and adds nodeId as a child; a nodeId of 0 or less adds
        /// no child, a repeated child is ignored, and lastNode is used only when the id is first
        /// seen, so a later call cannot change the parent.
        /// </summary>
        public void InitRedPoint(int id, int nodeId, int lastNode)
        {
            RedPoint redPoint;

            RedPointsDictionary.TryGetValue(id, out redPoint);
            if (redPoint != null)
            {
                if (nodeId > 0)
                {
                    if (!redPoint.NodeIdList.Contains(nodeId))
                    {
                        redPoint.NodeIdList.Add(nodeId);
                    }
                }
            }
            else
            {
                var newRedPoint = new RedPoint
                {
                    LastId = lastNode,
                    SelfId = id,
                    IsShow = false,
                    NodeIdList = new List<int>()
                };
                if (nodeId > 0)
                {
                    newRedPoint.NodeIdList.Add(nodeId);
                }

                RedPointsDictionary.Add(id, newRedPoint);
            }
        }

        /// <summary>
        /// Turns every flag off but keeps all nodes and links.
        /// </summary>
        public void Clear()
        {
            foreach (var entry in RedPointsDictionary)
            {
                entry.Value.IsShow = false;
            }
        }

        private void SetRedPointShow(int selfId)
        {
            RedPoint redPoint;

            RedPointsDictionary.TryGetValue(selfId, out redPoint);
            if (null != redPoint)
            {
                redPoint.IsShow = true;
                // A parent id of 0 or less marks the root and ends the walk.
                if (redPoint.LastId > 0)
                {
                    SetRedPointShow(redPoint.LastId);
                }
            }
            else
            {
                LogManager.LogError("找不到红点Id = " + selfId);   
            }
        }
        
        private void SetRedPointFalse(int selfId)
        {
            RedPoint redPoint;

            RedPointsDictionary.TryGetValue(selfId, out redPoint);
            if (null != redPoint)
            {
                // For a node with children the flag is rebuilt from them; a node without children
                // keeps its own value.
                redPoint.IsShow = GetRedPointStateById(redPoint.SelfId);
                if (redPoint.LastId > 0)
                {
                    SetRedPointFalse(redPoint.LastId);
                }
            }
        }
        
        private bool GetRedPointStateById(int id)
        {
            RedPoint redPoint;

            RedPointsDictionary.TryGetValue(id, out redPoint);
            if (null != redPoint)
            {
                // A missing id and a node whose children are all hidden both give false.
                if (redPoint.NodeIdList.Count > 0)
                {
                    for (var i = 0; i < redPoint.NodeIdList.Count; i++)
                    {
                        if (GetRedPointStateById(redPoint.NodeIdList[i]))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    return redPoint.IsShow;   
                }
            }

            return false;
        }


        [IDTag(1)]
        public bool GetShowOrHideRedPointByRedId(RedPointNameDefine.RedPointNameType selfId){
            
            return GetShowOrHideRedPointByRedId((int)selfId);
            
        }
        /// <summary>
        /// Returns the stored flag without recomputing it from the children.
        /// </summary>
        [IDTag(0)]
        public bool GetShowOrHideRedPointByRedId(int selfId){
            
            RedPoint redPoint;

            RedPointsDictionary.TryGetValue(selfId, out redPoint);
            if (null == redPoint)
            {
                LogManager.LogError("找不到红点Id = " + selfId); 
                return false;
            }
            return redPoint.IsShow;
            
        }

        /// <summary>
        /// Debug aid that logs an error entry for this node and for each node below it whose flag
        /// is on.
        /// </summary>
        public void CheckRedPointIsTrueId(int selfId)
        {
            RedPoint redPoint;
            RedPointsDictionary.TryGetValue(selfId, out redPoint);
            if (null == redPoint)
            {
                LogManager.LogError("找不到红点Id = " + selfId); 
                
                return;
            }
            if (redPoint.IsShow)
            {
                LogManager.LogError("显示true的Id = " + selfId);
            }
            
            for (var i=0;i<redPoint.NodeIdList.Count;i++)
            {
                var child = redPoint.NodeIdList[i];
                CheckRedPointIsTrueId(child);
            }
        }
        
        
        private class RedPoint
        {
            public int LastId;//自己的上一个节点
            public int SelfId;//自己的ID
            public bool IsShow;//是否显示
            public List<int> NodeIdList;//节点列表
        }
    }
}
