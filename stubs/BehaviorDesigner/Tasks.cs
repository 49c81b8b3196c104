// Stand-in for Behavior Designer's task base classes: a task works through its owner component; the game's code decides when OnStart, OnUpdate and OnEnd run.
using System;
using System.Collections;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus { Inactive, Failure, Success, Running }

    [AttributeUsage(AttributeTargets.Class)]
    public class TaskCategoryAttribute : Attribute
    {
        public readonly string category;

        public TaskCategoryAttribute(string category)
        {
            this.category = category;
        }
    }

    public abstract class Task
    {
        public MonoBehaviour Owner;

        public T GetComponent<T>()
        {
            return Owner.GetComponent<T>();
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Owner.StartCoroutine(routine);
        }

        public virtual void OnStart() { }

        public virtual TaskStatus OnUpdate()
        {
            return TaskStatus.Success;
        }

        public virtual void OnEnd() { }
    }

    public class Action : Task
    {
    }
}
