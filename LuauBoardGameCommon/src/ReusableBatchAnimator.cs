/*
 * Collects node and action pairs and starts them together, at once or after one shared delay.
 * Reuse empties the list so the animator can collect the next batch. Committing does not clear the
 * list, so a second commit starts the same pairs again.
 */
using System;
using System.Collections.Generic;
using CocosSharp;

namespace LuauBoardGame.Common
{
	public class ReusableBatchAnimator
	{
		private readonly List<Tuple<CCNode, CCAction>> _actions = new List<Tuple<CCNode, CCAction>>();

		public void Reuse()
		{
			_actions.Clear();
		}

		public void AddNodeAction(CCNode node, CCAction action)
		{
			_actions.Add(new Tuple<CCNode, CCAction>(node, action));
		}

		public void CommitActions(float? delay = null)
		{
		    if (delay == null)
		    {
                for (var i = 0; i < _actions.Count; i++)
                {
                    var actionTuple = _actions[i];
                    actionTuple.Item1.RunAction(actionTuple.Item2);
                }
                return;
		    }

            for (var i = 0; i < _actions.Count; i++)
		    {
		        var actionTuple = _actions[i];
		        actionTuple.Item1.ScheduleOnce(f => actionTuple.Item1.RunAction(actionTuple.Item2), delay.Value);
		    }
		}
	}
}
