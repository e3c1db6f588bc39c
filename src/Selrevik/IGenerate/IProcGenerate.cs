using System;
using System.Collections.Generic;
using Selrevik.DataDom;

namespace Selrevik.IGenerate
{
    /// <summary>
    /// 存储过程生成器
    /// </summary>
    public interface IProcGenerate
    {
        /// <summary>
        /// 设置需要处理的表
        /// </summary>
        Table Table
        {
            // Works on one table at a time; Table must be set before generation.
            set;
        }

        /// <summary>
        /// 下拉方法列表
        /// </summary>
        List<MethodItem> MethodList
        {
            set;
        }

        /// <summary>
        /// 生成存储过程
        /// </summary>
        String CreaeProcedure(SerType ser);

        /// <summary>
        /// 生成PB页
        /// </summary>
        void GeneralPage(SerType ser, String savePath);
    }
}
