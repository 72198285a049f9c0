/*
 * Holds fixed-size buffers for smoothing a stream of float samples. FirstOrder and NoFilter each
 * read OriginData and write FilterData at FilterPosition, so the position must be set, and kept
 * below 10000, before either is called. The stage selections are enum values stored in int fields.
 */
namespace MeldaTia
{
    class Filter<T>
    {
        public int FilterPosition;
        int FilterDataLength, FilterStage;
        private enum Stage1Filter
        {
            S1PeakSuppression = 0,
            S1RateChangeLimit,
        };

        int Stage1, Stage2;
       
        private enum Stage2Filter
        {
            S2Dampling = 0,
            S2FirstOrder,
            S2PeakSuppression,
        };

        public int FirstOrderConstant;
        public float[] OriginData = new float[10000];//原始数值
        private T[] S1FilterData = new T[1000];//一级滤波数值
        private T[] S2FilterData = new T[1000];//二级滤波数值
        public float[] FilterData = new float[10000];//二级滤波数值
        public Filter()
        {
            FilterPosition = 0;
            FilterDataLength = 1000;
            Stage1 = (int)Stage1Filter.S1PeakSuppression;
            Stage2 = (int)Stage2Filter.S2FirstOrder;
            FirstOrderConstant = 100;
        }
        void Damping()
        {

        }
        public void FirstOrder()
        {
            if (FilterPosition > 1)
            {
                // Needs FilterPosition above 1, so slots 0 and 1 keep whatever FilterData already
                // held. With FirstOrderConstant 100, previous output 50 and input 150, the result
                // is 50*99/100 + 150/100 = 51.
                FilterData[FilterPosition] = FilterData[FilterPosition - 1] * (FirstOrderConstant - 1) / FirstOrderConstant + OriginData[FilterPosition] / FirstOrderConstant;
            }
        }
        public void NoFilter()
        {
            FilterData[FilterPosition] = OriginData[FilterPosition];
        }
        void PeakSuppression()
        {

        }
        void RateOfChangeLimit()
        {

        }
        void DeadTime()
        {

        }
    }
}
