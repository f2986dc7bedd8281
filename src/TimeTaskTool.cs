/*
 * Runs delayed callbacks from a lazily created singleton component. TimeTaskAdd stores a task
 * under a new integer key and returns that key. Each frame, Update lowers each running task's wait
 * by scaled or unscaled frame time and collects expired and deleted keys. A second pass then fires
 * the callbacks of expired tasks and removes both kinds. TimeTaskStop and TimeTaskRecover pause
 * and resume a task, TimeTaskTimeAdd extends it, and TimeTaskDel either drops it silently or
 * forces it to fire on the next frame.
 */
using UnityEngine;
using System.Collections.Generic;
public class TimeTaskTool : MonoBehaviour 
{
    class TaskStruct
    {
        public float Waittime;
        public bool ISStop;
        public bool ISDel;
        public bool ISIgnoreTimeScacle;
        public voiddel CallBackFuc;
        public TaskStruct(float waittime, voiddel callback,bool ignore)
        {
            Waittime = waittime;
            CallBackFuc = callback;
            ISIgnoreTimeScacle = ignore;
            ISStop = false;
        }
    }
    #region Value
    private int index = 0;
    private int indextemp = 0;
    private static TimeTaskTool instance;
    private Dictionary<int, TaskStruct> Tasks = new Dictionary<int, TaskStruct>();
    /// <summary>
    /// Keys are kept in insertion order, so tasks expiring in the same frame fire in the order they
    /// were added.
    /// </summary>
    private List<int> TasksIndexs = new List<int>();
    private List<int> TaskFinishIndexs = new List<int>();
    #endregion
    #region Init
    //获取单例
   public static TimeTaskTool GetInstance
    {
        get {
            // Created on first access as a new GameObject carrying this component.
            if (instance == null)
            { 
                instance = new GameObject("TimeTaskToll").AddComponent<TimeTaskTool>();
            }
            return instance;
        }
    }
    #endregion
    #region Update
    private void Update()
    {
        if (Tasks.Count <= 0) return;
        TaskFinishIndexs.Clear();
        for (int i = 0; i < TasksIndexs.Count; i++)
        {
            indextemp = TasksIndexs[i];
            // The stopped check comes before the deleted check, so a task deleted while stopped
            // keeps its slot until it is recovered.
            if (Tasks[indextemp].ISStop)
                continue;
            if (Tasks[indextemp].ISDel)
            {
                TaskFinishIndexs.Add(indextemp); continue;
            }
            if (Tasks[indextemp].ISIgnoreTimeScacle)
            {
                // Unscaled time keeps counting when Time.timeScale is 0, so such a task still
                // expires while the game is paused.
                Tasks[indextemp].Waittime -= Time.unscaledDeltaTime;
                if (Tasks[indextemp].Waittime<=0)
                    TaskFinishIndexs.Add(indextemp);
            }
            else
            {
                Tasks[indextemp].Waittime -= Time.deltaTime;
                if (Tasks[indextemp].Waittime <= 0)
                    TaskFinishIndexs.Add(indextemp);
            }

        }
        // Firing and removal happen after the scan so neither list changes while the first loop
        // walks it. Tasks added by a callback join TasksIndexs and start counting on the next
        // frame.
        for (int i = 0; i < TaskFinishIndexs.Count; i++)
        {
            if (!Tasks.ContainsKey(TaskFinishIndexs[i])) continue;
            if (Tasks[TaskFinishIndexs[i]].ISDel)
            {
                Tasks.Remove(TaskFinishIndexs[i]);
                TasksIndexs.Remove(TaskFinishIndexs[i]);
            }
            else
            {
                // Exceptions from a callback are logged and caught so one failing task cannot stop
                // the rest of the frame's tasks; the task is removed either way.
                try
                {
                    if (Tasks[TaskFinishIndexs[i]].CallBackFuc != null)
                        Tasks[TaskFinishIndexs[i]].CallBackFuc();
                }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                }
                Tasks.Remove(TaskFinishIndexs[i]);
                TasksIndexs.Remove(TaskFinishIndexs[i]);
                
            }
        }
    }
    #endregion
    #region TimeTask
    /// <summary>
    /// WaitTime:设定的等待时间 
    /// CallBack：回掉函数
    /// ignoretimeScale：是否忽视timescale变化(默认false，时间受timescale影响较大)
    /// </summary>
    public delegate void voiddel();
    public int TimeTaskAdd(float WaitTime,voiddel CallBack,bool ignoretimeScale=false)
    {
        // Keys start at 1 and only grow, so a key from a finished task is never handed to another
        // task.
        index++;
        TaskStruct Task = new TaskStruct(WaitTime, CallBack,ignoretimeScale);
        TasksIndexs.Add(index);
        Tasks.Add(index, Task);
        return index;
    }
    /// <summary>
    /// TaskKey:定时任务的Key
    /// WaitTime：增加的时间(s)
    /// </summary>
    public bool TimeTaskTimeAdd(int Taskkey,float WaitTime)
    {
        if (!Tasks.ContainsKey(Taskkey)) return false;
        // A negative value shortens the wait; the change applies only while the task still exists.
        Tasks[Taskkey].Waittime += WaitTime;
        return true;
    }
    /// <summary>
    /// TaskKey:定时任务的Key
    /// </summary>
    public void TimeTaskStop(int TaskKey)
    {
        if (!Tasks.ContainsKey(TaskKey))
        {
            Debug.LogWarning("this Timetask No Exist with "+TaskKey);
            return;
        }
        Tasks[TaskKey].ISStop = true;
    }
    /// <summary>
    /// TaskKey:定时任务key
    /// </summary>
    public void TimeTaskRecover(int TaskKey)
    {
        if (!Tasks.ContainsKey(TaskKey))
        { 
            Debug.LogWarning("this Timetask No Exist with " + TaskKey);
            return;
        }
        Tasks[TaskKey].ISStop = false;
    }
    /// <summary>
    /// TaskKey：定时任务Key
    /// IsNeedExecute：删除时是否需要执行回掉
    /// </summary>
    public void TimeTaskDel(int TaskKey,bool IsNeedExecute=false)
    {
        if (!Tasks.ContainsKey(TaskKey))
        {
            Debug.LogWarning("this Timetask No Exist with " + TaskKey);
            return;
        }
        // Silent deletion flags the task for removal on the next Update. Otherwise the wait is
        // zeroed so the callback fires then, unless the task is stopped.
        if (!IsNeedExecute)
        {
            Tasks[TaskKey].ISDel = true;
        }
        else
        {
            //使时间结束，执行回掉
            Tasks[TaskKey].Waittime = 0;
        }
    }
    public bool TaskExistJuge(int taskkey)
    {
        return Tasks.ContainsKey(taskkey);
    }
    #endregion
}
