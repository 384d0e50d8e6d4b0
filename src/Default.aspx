<%@ Page Language="C#" %>
<%-- Pagina de inicio: Mono envia aqui tras el ingreso (no lee defaultUrl); lleva a la pagina por defecto del web.config --%>
<% Response.Redirect(System.Web.Security.FormsAuthentication.DefaultUrl); %>
