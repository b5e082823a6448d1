<%@ Application Language="C#" Inherits="bratalin.Global" CodeBehind="Global.asax.cs" %>
