/*
 * Chooses the data-access implementation at run time. The WebDAL app setting names an assembly,
 * which is read once when the class is first used. Each static Create method loads that assembly,
 * instantiates the class named by the setting plus a fixed suffix, and returns it cast to an
 * interface from ICreateDA. Callers see only the interfaces, so changing the setting selects a
 * different assembly, as long as it uses the same class names.
 */
namespace DALFactory
{
	using System.Reflection;
	using System.Configuration;
	using ICreateDA;   //调用接口层

	/// <summary>
	/// DALFactory是创建一个实现抽象类的实例化类
	/// 这个负责创建一个对一个类的实例化
	/// </summary>	
	public sealed class DALAccess
	{
		/// <summary>
		/// 为路径构造一个只读的静态变量
		/// </summary>	
		private static readonly string path =System.Configuration.ConfigurationManager.AppSettings["WebDAL"];

		/// <summary>
		/// Private so the class cannot be instantiated; all its members are static.
		/// </summary>
		private DALAccess()
		{
		}

        #region 后台部分

        #region 添加新方法的地方
        public static ICreateDA.IContents CreateContents()
        {
            // The assembly name doubles as the namespace: with WebDAL set to, say, SqlDAL, this
            // yields the type name SqlDAL.Contents, looked up inside the assembly SqlDAL.
            string ClassNamespace = path + ".Contents";
            // Assembly.Load throws if the assembly cannot be found or path is null. CreateInstance
            // needs a public parameterless constructor and returns null when no type of that name
            // exists, so the method then returns null rather than throwing.
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            // A type that exists but does not implement IContents fails here with
            // InvalidCastException.
            return (ICreateDA.IContents)objType;
        }
        /// <summary>
        /// 角色配置
        /// </summary>
        public static ICreateDA.IRoles CreateRoles()
        {
            // Same pattern as CreateContents; only the class-name suffix and the target interface
            // differ.
            string ClassNamespace = path + ".Roles";
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (ICreateDA.IRoles)objType;
        }

        /// <summary>
        /// 菜单管理
        /// </summary>
        public static ICreateDA.ISysMenu CreateSysMenu()
        {
            string ClassNamespace = path + ".SysMenu";
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (ICreateDA.ISysMenu)objType;
        }

        /// <summary>
        /// 客户管理模块
        /// </summary>
        public static ICreateDA.IUser CreateUser()
        {
            string ClassNamespace = path + ".User";
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (ICreateDA.IUser)objType;
        }

        /// <summary>
        /// 广告管理类
        /// </summary>
        public static ICreateDA.IAdvManageDA CreateAdvManageDA()
        {
            string ClassNamespace = path + ".AdvManageDA";
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (ICreateDA.IAdvManageDA)objType;
        }

        /// <summary>
        /// 网站首页管理
        /// </summary>
        public static ICreateDA.IHomeManageDA CreateHomeManageDA()
        {
            string ClassNamespace = path + ".HomeManageDA";
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (ICreateDA.IHomeManageDA)objType;
        }

		/// <summary>
		/// 用户管理
		/// </summary>
		public static ICreateDA.IMemberDA CreateMemberDA()
		{
			string ClassNamespace = path + ".MemberDA";
			object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
			return (ICreateDA.IMemberDA) objType;
		}

		/// <summary>
		/// 客户自助服务管理
		/// </summary>
		public static ICreateDA.IQQOnlineDA CreateQQOnlineDA()
		{
			string ClassNamespace = path + ".QQOnlineDA";
			object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
			return (ICreateDA.IQQOnlineDA) objType;
		}

		/// <summary>
		/// 网站参数管理
		/// </summary>
		public static ICreateDA.IConfig CreateConfig()
		{
			string ClassNamespace = path + ".Config";
			object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
			return (ICreateDA.IConfig) objType;
		}

		/// <summary>
		/// 客户防火墙管理
		/// </summary>
		public static ICreateDA.ISecurity CreateSecurityDA()
		{
			// The suffix is the class name, which need not match the interface name: this one
			// loads SecurityDA and casts it to ISecurity.
			string ClassNamespace = path + ".SecurityDA";
			object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
			return (ICreateDA.ISecurity) objType;
		}

		/// <summary>
		/// 公文管理模块
		/// </summary>
		public static ICreateDA.ITemplateDA CreateTemplateDA()
		{
			string ClassNamespace = path + ".TemplateDA";
			object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
			return (ICreateDA.ITemplateDA) objType;
		}

		/// <summary>
		/// 公文分类管理模块
		/// </summary>
		public static ICreateDA.ITemplateTypeDA CreateTemplateTypeDA()
		{
			string ClassNamespace = path + ".TemplateTypeDA";
			object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
			return (ICreateDA.ITemplateTypeDA) objType;
		}

		/// <summary>
		/// 公共数据呈现模块
		/// </summary>
		public static ICreateDA.ICommanDA CreateCommanDA()
		{
			string ClassNamespace = path + ".CommanDA";
			object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
			return (ICreateDA.ICommanDA) objType;
		}

		/// <summary>
		/// 网站用户服务 (以前留言分页)
		/// </summary>
		public static ICreateDA.IOrderDA CreateOrderDA()
		{
			string ClassNamespace = path + ".OrderDA";
			object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
			return (ICreateDA.IOrderDA) objType;
		}
        /// <summary>
        /// 友情链接
        /// </summary>
        public static ICreateDA.IUIDA CreateUIDA()
        {
            // Like every factory method here, each call creates a separate instance, and the
            // factory keeps no reference to it.
            string ClassNamespace = path + ".UIDA";
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (ICreateDA.IUIDA)objType;
        }
        #endregion


        #endregion

    }
}
