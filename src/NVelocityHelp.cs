/*
 * Renders NVelocity templates from a folder under ~/Template into the current HTTP response. The
 * caller runs Init (directly or through VelocityHelp(dir)), puts values into the shared context,
 * then calls Display, which merges one template and ends the response. Display needs Init first,
 * since the engine field starts null.
 */
using System;
using System.Web;
using NVelocity;
using NVelocity.App;
using Commons.Collections;
using System.IO;
using NVelocity.Context;
using NVelocity.Runtime.Resource;


    public  class NVelocityHelp
    {
        private VelocityEngine velocity = null;
        private IContext context = null;

        /// <summary>
        /// A void method, not a constructor, because its name differs from the class; it only
        /// forwards to Init.
        /// </summary>
        public void VelocityHelp(string templatDir)
        {
            Init(templatDir);
        }

        public void VelocityHelp()
        {

        }

        public void Init(string templatDir) {
            // first, initialize the Velocity runtime engine, optionally passing it a
            // configuration Properties object
            velocity = new VelocityEngine();
            ExtendedProperties properties = new ExtendedProperties();
            properties.AddProperty("resource.loader", "file");
            // Server.MapPath needs the current request, so Init only works during one; e.g. "blue"
            // loads from ~/Template/blue.
            properties.AddProperty("file.resource.loader.path", HttpContext.Current.Server.MapPath("~/Template/" + templatDir));
            properties.AddProperty("input.encoding", "utf-8");
            properties.AddProperty("output.encoding", "utf-8");

            velocity.Init(properties);
            if (context == null) context = new VelocityContext();
        }

        public void Put(string key, Object value)
        {
            // Put may run before Init; Init keeps the values already put.
            if (context==null) context = new VelocityContext();
            context.Put(key, value);

        }

        public void Display(string templatFileName) {

            // ".html" is appended, so Display("index") loads index.html from the loader path.
            NVelocity.Template template = velocity.GetTemplate(templatFileName + ".html");
            StringWriter writer = new StringWriter();
            template.Merge(this.context, writer);

            // Clear drops anything already buffered, and Response.End stops the request, so code
            // after Display in the caller does not run.
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.Write(writer.ToString());
            HttpContext.Current.Response.Flush();
            HttpContext.Current.Response.End();
        }
    }
