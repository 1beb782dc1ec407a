using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;

namespace ImageMatch
{
    public class CPSO
    {
        private Bitmap modelBmp;
        private Bitmap matchBmp;
        private int pNum;
        private Thread[] psoThread;
        private string[] time;
        private int[,] bestPt;
        private double ee;
        private Size modelSize;
        private Size matchSize;
        private int threadNum = 0;
        private volatile bool bSyn;

        public CPSO(int pNum, Bitmap moBmp, Bitmap maBmp, double ee)
        { 
            this.pNum = pNum;
            this.modelBmp = moBmp;
            this.matchBmp = maBmp;
            this.ee = ee;

            modelSize = modelBmp.Size;
            matchSize = matchBmp.Size;

            /// 创建线程ID
            psoThread = new Thread[pNum];
            
            /// 各个线程计算时间
            time = new string[pNum];

            // Each row holds the count, then the x offset, then the y offset.
            bestPt = new int[pNum, 3];
            bSyn = false;
        }
        ~CPSO()
        {
            GC.Collect();
        }
        public bool BeginSearch()
        {
            //多线程创建
            for (int i = 0; i < pNum; i++)
            {
                if (psoThread[i] == null || !psoThread[i].IsAlive)
                {
                    psoThread[i] = new Thread(new ThreadStart(PsoSearch));
                    psoThread[i].Name = i.ToString();
                    psoThread[i].IsBackground = true;
                    psoThread[i].Start();
                }
            }

            while (Volatile.Read(ref threadNum) != pNum);

            // This releases the threads waiting at the end of PsoSearch. Until then each keeps its
            // count in threadNum, so the wait above can see that all of them have started.
            bSyn = true;
            return true;
        }
        public int[,] GetResult()
        {
            //子线程运行结束，回传结果
            while (threadNum > 0)
            {
                Thread.Sleep(1);
            }

            for (int i = 0; i < pNum; i++)
            {
                if (psoThread[i] == null || !psoThread[i].IsAlive)
                    continue;
                psoThread[i].Abort();
            }

            return bestPt;
        }

        public string[] GetTime()
        {
            //子线程运行结束，回传时间
            while (threadNum > 0)
            {
                Thread.Sleep(1);
            }

            return time;
        }
        
        private void PsoSearch()
        {
            // The value taken from the shared counter becomes this thread's index, which picks
            // both its band of rows and its slot in time and bestPt.
            int num = Interlocked.Increment(ref threadNum) - 1;
            // Each thread works on its own copies, because one Bitmap cannot be read by several
            // threads at once through GetPixel; the copies are made one thread at a time.
            Bitmap tempMoBmp, tempMaBmp;
            lock (modelBmp)
            {
                tempMoBmp = new Bitmap(modelBmp);
                tempMaBmp = new Bitmap(matchBmp);
            }
            int p1 = matchSize.Width - modelSize.Width; //所有线程均需遍历宽度
            // Integer division, and the last band also takes the rows left over. For example, a
            // height difference of 10 with 3 threads gives bands starting at 0, 3 and 6, the last
            // of them 4 rows.
            int p2 = (matchSize.Height - modelSize.Height) / pNum; //把母板的高度平均分给每个线程
            int startRow = p2 * num; //不同编号线程跳转到相应位置
            if (num == pNum - 1)
                p2 = matchSize.Height - modelSize.Height - startRow;
            
            int[,] pMatch = new int[p1, p2];
            DateTime dt1 = System.DateTime.Now;
            for (int i1 = 0; i1 < p1; i1++)   //每个线程遍历宽度
            {
                for (int j1 = 0; j1 < p2; j1++)    //每个线程遍历高度
                {
                    int s = 0;
                    double sum = 0;
                    for (int i = 0; i < modelSize.Width; i++)
                    {
                        for (int j = 0; j < modelSize.Height; j++)
                        {
                            s++;
                            Color color1 = tempMoBmp.GetPixel(i, j);
                            Color color2 = tempMaBmp.GetPixel(i + i1, j + j1 + startRow);
                            sum += Math.Abs(Convert.ToDouble(color1.R) - Convert.ToDouble(color2.R));
                            // Stop comparing once the difference exceeds the threshold.
                            if (sum > ee)
                                break;
                        }
                        if (sum > ee)
                            break;
                    }
                    // s counts the pixels compared before the summed difference passed ee, so a
                    // larger s means a longer run of close pixels and a better fit.
                    pMatch[i1, j1] = s;
                }
            }
            DateTime dt2 = System.DateTime.Now;
            tempMoBmp.Dispose();
            tempMaBmp.Dispose();
            TimeSpan ts = dt2 - dt1;
            time[num] = "粒子" + num.ToString() + "耗时：" + ts.TotalSeconds.ToString("0.000000") + " 秒\r\n";

            // A band with no rows keeps the count 0, so any band that was searched beats it.
            if (pMatch.Length > 0)
                bestPt[num, 0] = pMatch[0, 0];
            bestPt[num, 2] = startRow;
            ///最小值与最优值作比较
            for (int i1 = 0; i1 < p1; i1++)
            {
                for (int j1 = 0; j1 < p2; j1++)
                {
                    // The strictly larger count wins, so on ties the first offset found is kept.
                    // Until some count beats pMatch[0, 0], the stored coordinates stay at its offset, (0, startRow).
                    if (bestPt[num, 0] < pMatch[i1, j1])
                    {
                        bestPt[num, 0] = pMatch[i1, j1];
                        bestPt[num, 1] = i1;
                        bestPt[num, 2] = j1 + startRow;
                    }
                }
            }

            while (!bSyn) ;//阻塞

            Interlocked.Decrement(ref threadNum);
        }

    }

}
